/*
 * User interface helpers. A colour is kept as a tag, the decimal text of its 0xRRGGBB value (white
 * is "16777215"), which is what a profile's fill colour stores; Color2Tag, Tag2Color and
 * Tag2UInt32 all use that form. Prog is the progress dialog that batch jobs post to.
 */
namespace Reuse
{
    using System.Drawing;

    /// <summary>
    /// Description of KInterface.
    /// </summary>
    public class KInterface
    {
        public KInterface()
        {
        }

        /// <summary>
        /// The progress dialog of the running batch job; the main window sets it
        /// </summary>
        public static frmProgress Prog;

        /// <summary>
        /// Tag of a colour (alpha dropped)
        /// </summary>
        public static object Color2Tag(Color c)
        {
            return (c.ToArgb() & 0xFFFFFF).ToString();
        }

        /// <summary>
        /// Colour of a tag; throws on a bad tag
        /// </summary>
        public static Color Tag2Color(string tag)
        {
            return Color.FromArgb(255, Color.FromArgb(int.Parse(tag)));
        }

        /// <summary>
        /// Colour value of a tag; white (16777215) for an empty or bad tag
        /// </summary>
        public static uint Tag2UInt32(string tag)
        {
            uint v;
            if (uint.TryParse(tag, out v) && v <= 0xFFFFFF)
                return v;
            return 16777215u;
        }
    }
}
