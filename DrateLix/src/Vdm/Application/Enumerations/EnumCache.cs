using System;
using System.Collections.Generic;
using System.Linq;

namespace Dratara.Vdm.Application.Enumerations
{
    /// <summary>
    /// Names under which enums are kept in the EnumCache
    /// </summary>
    public static class EnumType
    {
        public const string CommunicationChannelTypeEnumName = "CommunicationChannelType";
    }

    /// <summary>
    /// One value of an enum
    /// </summary>
    public class EnumItem
    {
        public string Name { get; set; }

        /// <summary>
        /// The value boxed as the enum's underlying type
        /// </summary>
        public object Value { get; set; }
    }

    /// <summary>
    /// Items of the registered enums by name
    /// </summary>
    public class EnumCache
    {
        public static readonly EnumCache Instance = new EnumCache();

        private readonly Dictionary<string, IList<EnumItem>> _items = new Dictionary<string, IList<EnumItem>>();

        public void Register(string enumName, Type enumType)
        {
            _items[enumName] = Enum.GetValues(enumType).Cast<object>()
                .Select(value => new EnumItem { Name = Enum.GetName(enumType, value), Value = Convert.ChangeType(value, Enum.GetUnderlyingType(enumType)) })
                .ToList();
        }

        public IList<EnumItem> Items(string enumName)
        {
            return _items[enumName];
        }
    }
}
