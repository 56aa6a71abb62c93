/*
 * Exposes AssignmentConverter's primitive type and value conversion under short member names.
 */
namespace CPlusToJavaConsole
{
    sealed partial class AssignmentConverter
    {
        public _g270 _g3934 => PrimitiveType;

        public bool _g3935(ref string value, bool isEmbedded) => ConvertValue(ref value, isEmbedded);
    }
}
