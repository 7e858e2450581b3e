using System.Linq;
using System.Runtime.Serialization;

namespace NationalInstruments.Skyline.Shared.Helper
{
    public static class EnumHelpers
    {
        /// <summary>
        /// Gets the EnumMemberAttribute value of the passed enum.
        /// </summary>
        /// <typeparam name="T">Type of the enum to retrieve the value of.</typeparam>
        /// <param name="enumValue">Value of the enum to retrieve.</param>
        /// <returns>Returns the EnumMemberAttribute value if there exists one, otherwise returns null.
        /// Returns null if the passed value is not in the passed enum T.</returns>
        public static string? GetEnumMemberAttributeValue<T>(T enumValue)
        {
            // The member is looked up by the value's name, so an undefined numeric value finds no
            // member and gives null; a null enumValue throws on ToString.
            var attribute = typeof(T)
                .GetMember(enumValue.ToString())
                .FirstOrDefault()?.GetCustomAttributes(false)
                .OfType<EnumMemberAttribute>()
                .FirstOrDefault();

            return attribute?.Value;
        }
    }
}
