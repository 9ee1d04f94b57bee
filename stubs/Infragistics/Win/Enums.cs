// Stand-in for Infragistics (Infragistics.Win shared enums): style values are stored, not drawn.
namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum UIElementButtonStyle { Default, Button3D, Flat, FlatBorderless, Borderless, BorderlessButton, WindowsXPCommandButton, WindowsVista, WindowsVistaButton, Office2007RibbonButton, Office2010Button, Office2013Button }
    public enum UIElementBorderStyle { Default, None, Solid, Dashed, Dotted, Etched, Rounded1, Rounded4, RoundedRaised, WindowsVista }
    public enum EmbeddableElementDisplayStyle { Default, Standard, StandardAppearanceOptions, Flat, System, WindowsForms, VisualStudio2005, Office2007, Office2010, WindowsVista }
    public enum HeaderStyle { Default, Standard, XPThemed, WindowsXPCommand }
    public enum GradientStyle { Default, None, Horizontal, Vertical, Elliptical }
    public enum GradientAlignment { Default, Element, Client, Container, Form }
    public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum ToolTipImage { None, Default, Info, Warning, Error }
    public enum ToolTipDisplayStyle { Default, Standard, Office2007, WindowsVista }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum AutoCompleteMode { Default, None, Append, Suggest, SuggestAppend }
    public enum ImageBackgroundStyle { Default, Stretched, Centered, Tiled }
    public enum ImageBackgroundOrigin { Default, Container, Form }
    public enum ScaleImage { Never, Always, UpOnly, DownOnly }
    public enum TextRenderingMode { Default, GDI, GDIPlus, CustomClearType }
    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }
    public enum EditCheckStyle { Default, Check, Custom }
}
