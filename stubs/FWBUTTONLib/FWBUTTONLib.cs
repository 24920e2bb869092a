// Stand-in for FWBUTTONLib, the interop assembly that tlbimp makes on Windows from the
// FwButton ActiveX control's type library (CLSID 8cb0e27c-b4a5-454c-a182-8ee3579447bd).
// The OCX is not on Linux, so this holds only the declarations that src/AxFwButton.cs uses;
// on Windows the real interop assembly takes its place.
namespace FWBUTTONLib
{
	public enum fwAppearance
	{
	}

	public enum fwPresentation
	{
	}

	public enum fwHorizontalAlign
	{
	}

	public enum fwVerticalAlign
	{
	}

	public interface IFwButton3
	{
		fwAppearance Appearance { get; set; }
		uint BackColor { get; set; }
		stdole.IFontDisp Font { get; set; }
		uint ForeColor { get; set; }
		string Caption { get; set; }
		stdole.IPictureDisp Picture { get; set; }
		fwPresentation Presentation { get; set; }
		int LocaleID { get; set; }
		fwHorizontalAlign HorizontalAlign { get; set; }
		fwVerticalAlign VerticalAlign { get; set; }
		object Index { get; set; }
		short FocusWidth { get; set; }
		uint FocusColor { get; set; }
	}

	public interface _FwButtonEvents
	{
		void OnButtonDown();
		void OnButtonUp();
		void OnClick();
	}
}
