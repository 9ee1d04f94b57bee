// Stand-in for Infragistics (Infragistics.Win.Appearance): colours, font and images reach the WinForms
// properties of the controls that use the appearance; gradients and trimming are stored only.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public class Appearance
    {
        private readonly List<Control> owners = new List<Control>();
        private Color backColor, foreColor;
        private object image;
        private Image imageBackground;

        public Appearance() { FontData = new FontData(this); }

        public Color BackColor { get => backColor; set { backColor = value; Changed(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Changed(); } }
        public object Image { get => image; set { image = value; Changed(); } }
        public Image ImageBackground { get => imageBackground; set { imageBackground = value; Changed(); } }
        public FontData FontData { get; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public ImageBackgroundStyle ImageBackgroundStyle { get; set; }
        public ImageBackgroundOrigin ImageBackgroundOrigin { get; set; }
        public Alpha ImageBackgroundAlpha { get; set; }
        public string TextHAlignAsString { get; set; }

        /// <summary>Moves control <paramref name="c"/> from appearance <paramref name="old"/> to this one and applies it.</summary>
        public Appearance Attach(Control c, Appearance old)
        {
            if (old != null && old != this) old.owners.Remove(c);
            if (!owners.Contains(c)) owners.Add(c);
            Apply(c);
            return this;
        }

        internal void Changed() { foreach (Control c in owners) Apply(c); }

        private void Apply(Control c)
        {
            // An empty colour is skipped, not written, so setting a colour back to Empty leaves
            // the last colour on the control rather than restoring its default.
            if (!backColor.IsEmpty) c.BackColor = backColor;
            if (!foreColor.IsEmpty) c.ForeColor = foreColor;
            if (imageBackground != null) c.BackgroundImage = imageBackground;
            Image img = image as Image;
            // Image reaches only labels and buttons in this stub, and only as an Image object;
            // other controls and image list indexes get no image.
            if (img != null && c is Label l) l.Image = img;
            else if (img != null && c is ButtonBase b) b.Image = img;
            Font f = FontData.ToFont(c.Font);
            if (f != null) c.Font = f;
        }
    }

    public class FontData
    {
        private readonly Appearance owner;
        private string name, boldAsString;
        private float sizeInPoints;

        internal FontData(Appearance owner) { this.owner = owner; }

        public string Name { get => name; set { name = value; owner.Changed(); } }
        public float SizeInPoints { get => sizeInPoints; set { sizeInPoints = value; owner.Changed(); } }
        public string BoldAsString { get => boldAsString; set { boldAsString = value; owner.Changed(); } }
        public void ResetSizeInPoints() { sizeInPoints = 0; owner.Changed(); }

        internal Font ToFont(Font current)
        {
            bool? bold = boldAsString == "True" ? true : boldAsString == "False" ? false : (bool?)null;
            if (string.IsNullOrEmpty(name) && sizeInPoints <= 0 && bold == null) return null;
            FontStyle style = bold == null ? current.Style : bold.Value ? current.Style | FontStyle.Bold : current.Style & ~FontStyle.Bold;
            return new Font(string.IsNullOrEmpty(name) ? current.FontFamily.Name : name, sizeInPoints > 0 ? sizeInPoints : current.SizeInPoints, style);
        }
    }
}
