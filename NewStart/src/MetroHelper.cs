namespace NewStart
{
    /// <summary>
    /// Every value here is a single character from the Unicode Private Use Area, which has no
    /// standard glyph. It shows as an icon only when the control's Font maps that code point, and
    /// may show as a box or blank in any other font.
    /// </summary>
    internal class MetroHelper
    {
        /// <summary>
        /// The search icon string.
        /// </summary>
        public static string SearchIcon
        {
            // Each getter returns the same string literal every time, so callers can compare
            // results with == and need not cache them.
            get { return "\uE000"; }
        }

        /// <summary>
        /// The two up arrows icon string.
        /// </summary>
        public static string TwoUpArrowsIcon
        {
            get { return "\uE08D"; }
        }

        /// <summary>
        /// The two down arrows icon string.
        /// </summary>
        public static string TwoDownArrowsIcon
        {
            get { return "\uE00D"; }
        }

        /// <summary>
        /// The left arrow icon string.
        /// </summary>
        public static string LeftArrowIcon
        {
            get { return "\uE016"; }
        }

        /// <summary>
        /// The right arrow icon string.
        /// </summary>
        public static string RightArrowIcon
        {
            get { return "\uE017"; }
        }

        /// <summary>
        /// The up arrow icon string.
        /// </summary>
        public static string UpArrowIcon
        {
            get { return "\uE018"; }
        }

        /// <summary>
        /// The down arrow icon string.
        /// </summary>
        public static string DownArrowIcon
        {
            get { return "\uE019"; }
        }

        /// <summary>
        /// The bin icon string.
        /// </summary>
        public static string DeleteTextIcon
        {
            // The name says delete text but the glyph is the bin icon.
            get { return "\uE083"; }
        }

        /// <summary>
        /// The a circle with a arrow pointing forward & right string.
        /// </summary>
        public static string CircledForwardIcon
        {
            get { return "\uE0AC"; }
        }

        /// <summary>
        /// The a circle with a arrow pointing backward & left string.
        /// </summary>
        public static string CircledBackwardIcon
        {
            get { return "\uE0BA"; }
        }

        /// <summary>
        /// The power button icon string.
        /// </summary>
        public static string PowerIcon
        {
            get { return "\uE0A2"; }
        }
    }
}
