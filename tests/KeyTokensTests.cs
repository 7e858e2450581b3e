/*
 * Checks that PublicKeyIdentifier completes a parsable assembly name whose public key has half as
 * many bytes as PublicKeyToken has characters.
 */
using System.Reflection;
using Xunit;

namespace NationalInstruments.Skyline.Shared.Tests
{
    public class KeyTokensTests
    {
        [Fact]
        public void PublicKeyIdentifierCompletesAnAssemblyName()
        {
            var name = new AssemblyName("Caller" + KeyTokens.PublicKeyIdentifier);

            Assert.Equal(KeyTokens.PublicKeyToken.Length / 2, name.GetPublicKey()!.Length);
        }
    }
}
