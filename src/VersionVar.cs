using System;
using System.Globalization;

namespace _4Plug
{
    /// <summary>
    /// A version made of dot-separated whole numbers, such as "1.035". Two versions are equal when
    /// their numbers are, a missing part counting as 0, so "1.0" equals "1".
    /// </summary>
    public class VersionVar
    {
        private int[] parts = new int[0];

        public string OriginalString = "";

        public VersionVar()
        {
        }

        public VersionVar(string version)
        {
            this.TryParse(version);
        }

        /// <summary>
        /// Surrounding white space is ignored, since a downloaded version file ends with a line
        /// break. Text that is not a version leaves this value as it was and returns false.
        /// </summary>
        public bool TryParse(string text)
        {
            if (text == null)
                return false;

            string trimmed = text.Trim();
            string[] split = trimmed.Split('.');
            int[] numbers = new int[split.Length];

            for (int i = 0; i < split.Length; i++)
            {
                if (!int.TryParse(split[i], NumberStyles.None, CultureInfo.InvariantCulture, out numbers[i]))
                    return false;
            }

            this.parts = numbers;
            this.OriginalString = trimmed;
            return true;
        }

        public static bool operator ==(VersionVar a, VersionVar b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;

            for (int i = 0; i < Math.Max(a.parts.Length, b.parts.Length); i++)
            {
                if ((i < a.parts.Length ? a.parts[i] : 0) != (i < b.parts.Length ? b.parts[i] : 0))
                    return false;
            }
            return true;
        }

        public static bool operator !=(VersionVar a, VersionVar b)
        {
            return !(a == b);
        }
    }
}
