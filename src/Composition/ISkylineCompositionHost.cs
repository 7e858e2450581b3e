using System;

namespace NationalInstruments.Skyline.Shared.Composition
{
    /// <summary>
    /// Defines basic methods for a composition host to implement.
    /// </summary>
    public interface ISkylineCompositionHost : IDisposable
    {
        /// <summary>
        /// Get the instance of a requested exported type.
        /// </summary>
        /// <returns>The instance of the exported item.</returns>
        T GetExportedValue<T>();
    }
}
