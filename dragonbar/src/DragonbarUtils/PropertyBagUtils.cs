/*
 * The property bag that the engine hands the bar with a tip or a context-help request, and the
 * readers of its values: a handle, a number or a rectangle stored as four numbers under a prefix.
 */
using System;
using System.Runtime.InteropServices;

namespace DragonbarUtils
{
    [ComImport]
    [Guid("55272A00-42CB-11CE-8135-00AA004BB851")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPropertyBag
    {
        void Read(string propName, ref object value, object errorLog);
        void Write(string propName, ref object value);
    }

    public static class DBarArg
    {
        public const string arg_ForegroundWindow = "ForegroundWindow";
        public const string arg_SpeechOptionsID = "SpeechOptionsID";
    }

    public static class PropertyBagUtils
    {
        public static int GetInt(IPropertyBag props, string name)
        {
            object value = 0;
            props.Read(name, ref value, null);
            return Convert.ToInt32(value);
        }

        public static uint GetUint(IPropertyBag props, string name)
        {
            object value = 0u;
            props.Read(name, ref value, null);
            return Convert.ToUInt32(value);
        }

        // The rectangle's edges stand under prefix + Left, Top, Right and Bottom; false when one
        // is missing.
        public static bool UnpackRect(IPropertyBag props, string prefix, ref System.Drawing.Rectangle rc)
        {
            try
            {
                int left = GetInt(props, prefix + "Left");
                int top = GetInt(props, prefix + "Top");
                rc = System.Drawing.Rectangle.FromLTRB(left, top, GetInt(props, prefix + "Right"), GetInt(props, prefix + "Bottom"));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

namespace DragonbarUtils.Serialization { }
