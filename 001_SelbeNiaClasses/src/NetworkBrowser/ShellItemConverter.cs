/*
 * A type converter that declares string as an accepted source type and InstanceDescriptor as an
 * accepted target, and hands every other type to the base TypeConverter. Only these capability
 * checks are overridden, so ConvertFrom and ConvertTo run the base class code.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace SelbeNia.Classes.NetworkBrowser
{
    internal class ShellItemConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // string in visual basic -> convert
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // only conversion to InstanceDescriptor, everything else is rubbish indeed
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }
    }
}
