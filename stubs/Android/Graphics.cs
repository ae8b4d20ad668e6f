// Stand-in of the Android host: colours and bitmaps (a bitmap only keeps its bytes; nothing is drawn).
namespace Android.Graphics
{
    public struct Color
    {
        readonly int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public int ToArgb()
        {
            return _argb;
        }

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color DarkGreen => new Color(unchecked((int)0xFF006400));
    }

    public class Bitmap
    {
        public byte[] Data { get; set; }
    }

    public static class BitmapFactory
    {
        /// <summary>
        /// Only copies the bytes and never returns null; Android decodes an image and returns null
        /// for bytes it can't decode.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            var bytes = new byte[length];
            System.Array.Copy(data, offset, bytes, 0, length);
            return new Bitmap { Data = bytes };
        }
    }
}

namespace Java.Lang
{
    public class Object
    {
    }

    public interface ICharSequence
    {
    }

    public class String : Object, ICharSequence
    {
        readonly string _value;

        public String(string value)
        {
            _value = value;
        }

        public override string ToString()
        {
            return _value;
        }
    }
}
