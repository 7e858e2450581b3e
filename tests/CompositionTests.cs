/*
 * Tests a composition host that scans only this test assembly, so Greeter, Circle and Square are
 * its only parts. The first test checks three things: the host fills its own import when it is
 * built, it hands out that same instance on request, and it can be disposed twice. The second test
 * checks that asking for a type with no export, or with two exports, throws
 * ImportCardinalityMismatchException.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.Shared.Composition;
using Xunit;

namespace NationalInstruments.Skyline.Shared.Tests
{
    [Export]
    public class Greeter
    {
        public string Greet(string name) => "Hello, " + name;
    }

    public interface IShape
    {
    }

    /// <summary>
    /// Circle and Square both export IShape, which makes the IShape request at the end ambiguous.
    /// </summary>
    [Export(typeof(IShape))]
    public class Circle : IShape
    {
    }

    [Export(typeof(IShape))]
    public class Square : IShape
    {
    }

    public class TestHost : SkylineCompositionHost
    {
        public TestHost()
            : base(new[] { typeof(TestHost).Assembly })
        {
        }

        /// <summary>
        /// Nothing else sets this property, so the first assertion shows the host fills imports
        /// while it is being constructed.
        /// </summary>
        [Import]
        public Greeter? Greeter { get; set; }
    }

    public class CompositionTests
    {
        [Fact]
        public void HostFillsImportsAndGivesExportsUntilDisposed()
        {
            var host = new TestHost();
            ISkylineCompositionHost compositionHost = host;

            Assert.Equal("Hello, you", host.Greeter!.Greet("you"));
            // Assert.Same shows the imported part and the requested export are one shared
            // instance.
            Assert.Same(host.Greeter, compositionHost.GetExportedValue<Greeter>());

            compositionHost.Dispose();
            // The second Dispose must not throw, but any later request must throw.
            compositionHost.Dispose();
            Assert.Throws<ObjectDisposedException>(() => compositionHost.GetExportedValue<Greeter>());
        }

        [Fact]
        public void GetExportedValueThrowsForNoExportOrSeveral()
        {
            using var host = new TestHost();

            Assert.Throws<ImportCardinalityMismatchException>(() => host.GetExportedValue<CompositionTests>());
            Assert.Throws<ImportCardinalityMismatchException>(() => host.GetExportedValue<IShape>());
        }
    }
}
