/*
 * Helpers for primitive-type handling. One maps a primitive kind to the Java parse method used to
 * read it from a string. The other adds a single ambiguity error when a C++ or .NET type name
 * mentions an unsigned integer type.
 */
using System;

namespace CPlustoJavaConsole
{
    internal static class VariableHelpers
    {
        /// <summary>
        /// Unsigned kinds map to the signed Java parse method of the same width. For example,
        /// UnsignedInt gives Integer.parseInt, and SByte shares Byte.parseByte with Byte. Any other
        /// kind returns an empty string.
        /// </summary>
        public static string GetJavaClassForPrimitive(VarType type)
        {
            switch (type)
            {
                case VarType.Boolean: return "Boolean.parseBoolean";
                case VarType.Byte: return "Byte.parseByte";
                case VarType.Double: return "Double.parseDouble";
                case VarType.Float: return "Float.parseFloat";
                case VarType.Int: return "Integer.parseInt";
                case VarType.Long: return "Long.parseLong";
                case VarType.SByte: return "Byte.parseByte";
                case VarType.Short: return "Short.parseShort";

                case VarType.UnsignedInt: return "Integer.parseInt";
                case VarType.UnsignedLong: return "Long.parseLong";

                case VarType.UnsignedShort: return "Short.parseShort";

                default: return "";
            }
        }

        /// <summary>
        /// At most one error is added per call, because each matching group returns. "unsigned"
        /// alone, without a size word such as int or char, does not trigger an error.
        /// </summary>
        public static void ReportUnsignedErrors(string origDataType)
        {
            if (StringUtility.IndexOf(origDataType, "unsigned") > -1)
            {
                if (StringHelper.IndexOf(origDataType, "unsigned char") > -1 ||
                    StringHelper.IndexOf(origDataType, "char unsigned") > -1 ||
                    StringHelper.IndexOf(origDataType, "unsigned int") > -1 ||
                    StringHelper.IndexOf(origDataType, "int unsigned") > -1 ||
                    StringHelper.IndexOf(origDataType, "unsigned short") > -1 ||
                    StringHelper.IndexOf(origDataType, "short unsigned") > -1 ||
                    StringHelper.IndexOf(origDataType, "unsigned long") > -1 ||
                    StringHelper.IndexOf(origDataType, "long unsigned") > -1)
                {
                    ErrorReport.AddError(Report.UnsignedTypesAmbiguous);

                    return;
                }
            }

            if (StringUtility.IndexOf(origDataType, "System") > -1)
            {
                if (StringHelper.IndexOf(origDataType, "System::Byte") > -1 ||
                    StringHelper.IndexOf(origDataType, "System::UInt32") > -1 ||
                    StringHelper.IndexOf(origDataType, "System::UInt16") > -1 ||
                    StringHelper.IndexOf(origDataType, "System::UInt64") > -1)
                {
                    ErrorReport.AddError(Report.UnsignedTypesAmbiguous);

                    return;
                }
            }

            // Bare UInt names, without the System:: prefix, are also reported.
            if (StringHelper.IndexOf(origDataType, "UInt32") > -1 ||
                StringHelper.IndexOf(origDataType, "UInt16") > -1 ||
                StringHelper.IndexOf(origDataType, "UInt64") > -1)
            {
                ErrorReport.AddError(Report.UnsignedTypesAmbiguous);

                return;
            }
        }
    }
}
