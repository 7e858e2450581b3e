using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.Skyline.Shared.Composition
{
    /// <summary>
    /// Base class for Skyline composition host implementations.
    /// </summary>
    public class SkylineCompositionHost : ISkylineCompositionHost
    {
        private bool _disposed;
        private readonly CompositionContainer _host;

        /// <summary>
        /// Initializes a new instance of the SkylineCompositionHost class.
        /// </summary>
        public SkylineCompositionHost(IEnumerable<Assembly> assemblies)
        {
            var catalog = CreateAggregateCatalog(assemblies);
            _host = new CompositionContainer(catalog);
            // Composing this instance fills any imports that derived classes declare, so exports
            // from every given assembly must already be in the catalog at this point.
            _host.ComposeParts(this);
        }

        /// <summary>
        /// Gets the protected instance to the MEF container.
        /// </summary>
        protected CompositionContainer Host => _host;

        private static AggregateCatalog CreateAggregateCatalog(IEnumerable<Assembly> assemblies)
        {
            // Each assembly becomes its own catalog; an assembly whose types cannot load fails
            // here during construction.
            return new AggregateCatalog(assemblies.Select(assembly => new AssemblyCatalog(assembly)));
        }
        /// <summary>
        /// Gets value of single exported instance of the requested type.
        /// </summary>
        /// <returns>The instance of the exported item.</returns>
        public T GetExportedValue<T>()
        {
            // MEF throws unless exactly one export matches T, so zero or several exports are both
            // errors.
            return _host.GetExportedValue<T>();
        }

        /// <summary>
        /// Dispose the composition container.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Actual dispose method to release resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls are ignored, so the container is disposed only once.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Disposing the container also disposes the shared parts it created, so values
                // already returned may no longer be usable.
                _host.Dispose();
            }

            _disposed = true;
        }
    }
}
