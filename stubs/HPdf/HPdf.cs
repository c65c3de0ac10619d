// Stand-in for the C# binding of libharu (namespace HPdf), written from the calls that PDFOut
// (TalteLix.PDFOutput) makes: only those types and members, each a P/Invoke into Debian's
// libhpdf-2.3.0.so. Text goes to the library as Shift_JIS bytes, as the 90ms-RKSJ encodings
// expect; file paths and font names go as plain strings. A failed call clears the document's
// error (HPDF_ResetError) and throws HPdfException.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace HPdf
{
	public enum HPdfPageMode { HPDF_PAGE_MODE_USE_NONE = 0 }
	/// <summary>
	/// HPDF_INFO_MOD_DATE and HPDF_INFO_KEYWORDS are left out here, but the declared members keep
	/// libharu's numbers, so AUTHOR is still 2.
	/// </summary>
	public enum HPdfInfoType { HPDF_INFO_CREATION_DATE = 0, HPDF_INFO_AUTHOR = 2, HPDF_INFO_CREATOR, HPDF_INFO_PRODUCER, HPDF_INFO_TITLE, HPDF_INFO_SUBJECT }
	/// <summary>
	/// Libharu's letter, legal, executive, US and envelope sizes are left out here; A3 to B5 and
	/// EOF keep libharu's numbers.
	/// </summary>
	public enum HPdfPageSizes { HPDF_PAGE_SIZE_A3 = 2, HPDF_PAGE_SIZE_A4, HPDF_PAGE_SIZE_A5, HPDF_PAGE_SIZE_B4, HPDF_PAGE_SIZE_B5, HPDF_PAGE_SIZE_EOF = 12 }
	public enum HPdfPageDirection { HPDF_PAGE_PORTRAIT = 0, HPDF_PAGE_LANDSCAPE }
	public enum HPdfLineJoin { HPDF_ROUND_JOIN = 1 }
	public enum HPdfLineCap { HPDF_ROUND_END = 1 }
	public enum HPdfColorSpace { HPDF_CS_DEVICE_GRAY = 0, HPDF_CS_DEVICE_RGB }
	public enum HPdfTextAlignment { HPDF_TALIGN_LEFT = 0, HPDF_TALIGN_RIGHT, HPDF_TALIGN_CENTER }

	/// <summary>HPDF_Date: ind is a one-byte C char, so the struct is 36 bytes.</summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct HPdfDate
	{
		public int year, month, day, hour, minutes, seconds;
		public char ind;
		public int off_hour, off_minutes;
	}

	public class HPdfException : Exception
	{
		public readonly uint Status;
		public HPdfException(uint status) : base(string.Format("libharu error 0x{0:X4}", status)) { Status = status; }
	}

	public class HPdfDoc
	{
		internal readonly IntPtr h;

		public HPdfDoc()
		{
			// No error handler is passed here, so a failure shows only through the returned status
			// or through HPDF_GetError read after the call. The libharu C# binding instead
			// registers a handler that throws a plain Exception from inside the failing call.
			h = N.HPDF_New(IntPtr.Zero, IntPtr.Zero);
			if (h == IntPtr.Zero) throw new HPdfException(0x1015);
		}

		internal static byte[] Sjis(string s) { return N.Sjis.GetBytes((s ?? "") + "\0"); }

		internal void Check(uint status)
		{
			if (status == 0) return;
			N.HPDF_ResetError(h);
			throw new HPdfException(status);
		}

		// For calls that return a handle or a value instead of a status.
		internal T Result<T>(T value) { Check(N.HPDF_GetError(h)); return value; }

		public void FreeDocAll() { N.HPDF_FreeDocAll(h); }
		public void NewDoc() { Check(N.HPDF_NewDoc(h)); }
		public void UseJPEncodings() { Check(N.HPDF_UseJPEncodings(h)); }
		public void UseJPFonts() { Check(N.HPDF_UseJPFonts(h)); }
		public void SetCompressionMode(uint mode) { Check(N.HPDF_SetCompressionMode(h, mode)); }
		public void SetPageMode(HPdfPageMode mode) { Check(N.HPDF_SetPageMode(h, mode)); }
		public void SetInfoAttr(HPdfInfoType type, string value) { Check(N.HPDF_SetInfoAttr(h, type, Sjis(value))); }
		public void SetInfoDateAttr(HPdfInfoType type, HPdfDate value) { Check(N.HPDF_SetInfoDateAttr(h, type, value)); }
		public HPdfPage AddPage() { return new HPdfPage(this, Result(N.HPDF_AddPage(h))); }
		public HPdfFont GetFont(string fontName, string encodingName) { return new HPdfFont(Result(N.HPDF_GetFont(h, fontName, encodingName))); }
		public string LoadTTFontFromFile(string path, bool embed) { return Marshal.PtrToStringAnsi(Result(N.HPDF_LoadTTFontFromFile(h, path, embed ? 1 : 0))); }
		public string LoadTTFontFromFile2(string path, uint index, bool embed) { return Marshal.PtrToStringAnsi(Result(N.HPDF_LoadTTFontFromFile2(h, path, index, embed ? 1 : 0))); }
		public HPdfImage LoadRawImageFromMem(byte[] buf, int width, int height, HPdfColorSpace cs, uint bitsPerComponent)
		{
			return new HPdfImage(Result(N.HPDF_LoadRawImageFromMem(h, buf, (uint)width, (uint)height, cs, bitsPerComponent)));
		}
		public void SaveToFile(string path) { Check(N.HPDF_SaveToFile(h, path)); }
	}

	public class HPdfFont
	{
		internal readonly IntPtr h;
		internal HPdfFont(IntPtr handle) { h = handle; }
		public string GetFontName() { return Marshal.PtrToStringAnsi(N.HPDF_Font_GetFontName(h)); }
	}

	public class HPdfImage
	{
		internal readonly IntPtr h;
		internal HPdfImage(IntPtr handle) { h = handle; }
	}

	public class HPdfPage
	{
		readonly HPdfDoc doc;
		readonly IntPtr h;
		internal HPdfPage(HPdfDoc pdf, IntPtr handle) { doc = pdf; h = handle; }

		public void SetSize(HPdfPageSizes size, HPdfPageDirection direction) { doc.Check(N.HPDF_Page_SetSize(h, size, direction)); }
		public void SetWidth(float value) { doc.Check(N.HPDF_Page_SetWidth(h, value)); }
		public void SetHeight(float value) { doc.Check(N.HPDF_Page_SetHeight(h, value)); }
		public float GetWidth() { return doc.Result(N.HPDF_Page_GetWidth(h)); }
		public float GetHeight() { return doc.Result(N.HPDF_Page_GetHeight(h)); }
		public void SetFontAndSize(HPdfFont font, float size) { doc.Check(N.HPDF_Page_SetFontAndSize(h, font.h, size)); }
		public void SetLineJoin(HPdfLineJoin join) { doc.Check(N.HPDF_Page_SetLineJoin(h, join)); }
		public void SetLineCap(HPdfLineCap cap) { doc.Check(N.HPDF_Page_SetLineCap(h, cap)); }
		public void SetLineWidth(float width) { doc.Check(N.HPDF_Page_SetLineWidth(h, width)); }
		public void SetDash(ushort[] pattern, uint phase) { doc.Check(N.HPDF_Page_SetDash(h, pattern, pattern == null ? 0u : (uint)pattern.Length, phase)); }
		public void SetRGBFill(float r, float g, float b) { doc.Check(N.HPDF_Page_SetRGBFill(h, r, g, b)); }
		public void SetRGBStroke(float r, float g, float b) { doc.Check(N.HPDF_Page_SetRGBStroke(h, r, g, b)); }
		public void GSave() { doc.Check(N.HPDF_Page_GSave(h)); }
		public void GRestore() { doc.Check(N.HPDF_Page_GRestore(h)); }
		public void MoveTo(float x, float y) { doc.Check(N.HPDF_Page_MoveTo(h, x, y)); }
		public void LineTo(float x, float y) { doc.Check(N.HPDF_Page_LineTo(h, x, y)); }
		public void Rectangle(float x, float y, float width, float height) { doc.Check(N.HPDF_Page_Rectangle(h, x, y, width, height)); }
		public void Circle(float x, float y, float ray) { doc.Check(N.HPDF_Page_Circle(h, x, y, ray)); }
		public void Stroke() { doc.Check(N.HPDF_Page_Stroke(h)); }
		public void Fill() { doc.Check(N.HPDF_Page_Fill(h)); }
		public void Clip() { doc.Check(N.HPDF_Page_Clip(h)); }
		public void ClosePathFillStroke() { doc.Check(N.HPDF_Page_ClosePathFillStroke(h)); }
		public void BeginText() { doc.Check(N.HPDF_Page_BeginText(h)); }
		public void EndText() { doc.Check(N.HPDF_Page_EndText(h)); }
		public void TextOut(float x, float y, string text) { doc.Check(N.HPDF_Page_TextOut(h, x, y, HPdfDoc.Sjis(text))); }
		public float TextWidth(string text) { return doc.Result(N.HPDF_Page_TextWidth(h, HPdfDoc.Sjis(text))); }
		public void TextRect(float left, float top, float right, float bottom, string text, HPdfTextAlignment align, ref uint len)
		{
			uint status = N.HPDF_Page_TextRect(h, left, top, right, bottom, HPdfDoc.Sjis(text), align, ref len);
			// HPDF_PAGE_INSUFFICIENT_SPACE only says the text did not all fit.
			if (status != 0x1076) doc.Check(status);
		}
		public void SetTextLeading(float value) { doc.Check(N.HPDF_Page_SetTextLeading(h, value)); }
		public float GetTextLeading() { return doc.Result(N.HPDF_Page_GetTextLeading(h)); }
		public void SetCharSpace(float value) { doc.Check(N.HPDF_Page_SetCharSpace(h, value)); }
		public float GetCharSpace() { return doc.Result(N.HPDF_Page_GetCharSpace(h)); }
		public void SetHorizontalScalling(float value) { doc.Check(N.HPDF_Page_SetHorizontalScalling(h, value)); }
		public uint MeasureText(string text, float width, bool wordwrap) { return doc.Result(N.HPDF_Page_MeasureText(h, HPdfDoc.Sjis(text), width, wordwrap ? 1 : 0, IntPtr.Zero)); }
		public void MoveTextPos(float x, float y) { doc.Check(N.HPDF_Page_MoveTextPos(h, x, y)); }
		public void ShowText(string text) { doc.Check(N.HPDF_Page_ShowText(h, HPdfDoc.Sjis(text))); }
		public void ShowTextNextLine(string text) { doc.Check(N.HPDF_Page_ShowTextNextLine(h, HPdfDoc.Sjis(text))); }
		public void SetTextMatrix(float a, float b, float c, float d, float x, float y) { doc.Check(N.HPDF_Page_SetTextMatrix(h, a, b, c, d, x, y)); }
		public void DrawImage(HPdfImage image, float x, float y, float width, float height) { doc.Check(N.HPDF_Page_DrawImage(h, image.h, x, y, width, height)); }
	}

	// The C functions, from hpdf.h (HPDF_STATUS is read as its low 32 bits).
	static class N
	{
		const string Lib = "libhpdf-2.3.0.so";
		internal static readonly Encoding Sjis = Encoding.GetEncoding("Shift_JIS");

		[DllImport(Lib)] internal static extern IntPtr HPDF_New(IntPtr errorFn, IntPtr userData);
		[DllImport(Lib)] internal static extern uint HPDF_GetError(IntPtr pdf);
		[DllImport(Lib)] internal static extern void HPDF_ResetError(IntPtr pdf);
		[DllImport(Lib)] internal static extern void HPDF_FreeDocAll(IntPtr pdf);
		[DllImport(Lib)] internal static extern uint HPDF_NewDoc(IntPtr pdf);
		[DllImport(Lib)] internal static extern uint HPDF_UseJPEncodings(IntPtr pdf);
		[DllImport(Lib)] internal static extern uint HPDF_UseJPFonts(IntPtr pdf);
		[DllImport(Lib)] internal static extern uint HPDF_SetCompressionMode(IntPtr pdf, uint mode);
		[DllImport(Lib)] internal static extern uint HPDF_SetPageMode(IntPtr pdf, HPdfPageMode mode);
		[DllImport(Lib)] internal static extern uint HPDF_SetInfoAttr(IntPtr pdf, HPdfInfoType type, byte[] value);
		[DllImport(Lib)] internal static extern uint HPDF_SetInfoDateAttr(IntPtr pdf, HPdfInfoType type, HPdfDate value);
		[DllImport(Lib)] internal static extern IntPtr HPDF_AddPage(IntPtr pdf);
		[DllImport(Lib)] internal static extern IntPtr HPDF_GetFont(IntPtr pdf, string fontName, string encodingName);
		[DllImport(Lib)] internal static extern IntPtr HPDF_LoadTTFontFromFile(IntPtr pdf, string file, int embedding);
		[DllImport(Lib)] internal static extern IntPtr HPDF_LoadTTFontFromFile2(IntPtr pdf, string file, uint index, int embedding);
		[DllImport(Lib)] internal static extern IntPtr HPDF_LoadRawImageFromMem(IntPtr pdf, byte[] buf, uint width, uint height, HPdfColorSpace cs, uint bitsPerComponent);
		[DllImport(Lib)] internal static extern uint HPDF_SaveToFile(IntPtr pdf, string file);
		[DllImport(Lib)] internal static extern IntPtr HPDF_Font_GetFontName(IntPtr font);

		[DllImport(Lib)] internal static extern uint HPDF_Page_SetSize(IntPtr page, HPdfPageSizes size, HPdfPageDirection direction);
		[DllImport(Lib)] internal static extern uint HPDF_Page_SetWidth(IntPtr page, float value);
		[DllImport(Lib)] internal static extern uint HPDF_Page_SetHeight(IntPtr page, float value);
		[DllImport(Lib)] internal static extern float HPDF_Page_GetWidth(IntPtr page);
		[DllImport(Lib)] internal static extern float HPDF_Page_GetHeight(IntPtr page);
		[DllImport(Lib)] internal static extern uint HPDF_Page_SetFontAndSize(IntPtr page, IntPtr font, float size);
		[DllImport(Lib)] internal static extern uint HPDF_Page_SetLineJoin(IntPtr page, HPdfLineJoin join);
		[DllImport(Lib)] internal static extern uint HPDF_Page_SetLineCap(IntPtr page, HPdfLineCap cap);
		[DllImport(Lib)] internal static extern uint HPDF_Page_SetLineWidth(IntPtr page, float width);
		[DllImport(Lib)] internal static extern uint HPDF_Page_SetDash(IntPtr page, ushort[] pattern, uint count, uint phase);
		[DllImport(Lib)] internal static extern uint HPDF_Page_SetRGBFill(IntPtr page, float r, float g, float b);
		[DllImport(Lib)] internal static extern uint HPDF_Page_SetRGBStroke(IntPtr page, float r, float g, float b);
		[DllImport(Lib)] internal static extern uint HPDF_Page_GSave(IntPtr page);
		[DllImport(Lib)] internal static extern uint HPDF_Page_GRestore(IntPtr page);
		[DllImport(Lib)] internal static extern uint HPDF_Page_MoveTo(IntPtr page, float x, float y);
		[DllImport(Lib)] internal static extern uint HPDF_Page_LineTo(IntPtr page, float x, float y);
		[DllImport(Lib)] internal static extern uint HPDF_Page_Rectangle(IntPtr page, float x, float y, float width, float height);
		[DllImport(Lib)] internal static extern uint HPDF_Page_Circle(IntPtr page, float x, float y, float ray);
		[DllImport(Lib)] internal static extern uint HPDF_Page_Stroke(IntPtr page);
		[DllImport(Lib)] internal static extern uint HPDF_Page_Fill(IntPtr page);
		[DllImport(Lib)] internal static extern uint HPDF_Page_Clip(IntPtr page);
		[DllImport(Lib)] internal static extern uint HPDF_Page_ClosePathFillStroke(IntPtr page);
		[DllImport(Lib)] internal static extern uint HPDF_Page_BeginText(IntPtr page);
		[DllImport(Lib)] internal static extern uint HPDF_Page_EndText(IntPtr page);
		[DllImport(Lib)] internal static extern uint HPDF_Page_TextOut(IntPtr page, float x, float y, byte[] text);
		[DllImport(Lib)] internal static extern float HPDF_Page_TextWidth(IntPtr page, byte[] text);
		[DllImport(Lib)] internal static extern uint HPDF_Page_TextRect(IntPtr page, float left, float top, float right, float bottom, byte[] text, HPdfTextAlignment align, ref uint len);
		[DllImport(Lib)] internal static extern uint HPDF_Page_SetTextLeading(IntPtr page, float value);
		[DllImport(Lib)] internal static extern float HPDF_Page_GetTextLeading(IntPtr page);
		[DllImport(Lib)] internal static extern uint HPDF_Page_SetCharSpace(IntPtr page, float value);
		[DllImport(Lib)] internal static extern float HPDF_Page_GetCharSpace(IntPtr page);
		[DllImport(Lib)] internal static extern uint HPDF_Page_SetHorizontalScalling(IntPtr page, float value);
		[DllImport(Lib)] internal static extern uint HPDF_Page_MeasureText(IntPtr page, byte[] text, float width, int wordwrap, IntPtr realWidth);
		[DllImport(Lib)] internal static extern uint HPDF_Page_MoveTextPos(IntPtr page, float x, float y);
		[DllImport(Lib)] internal static extern uint HPDF_Page_ShowText(IntPtr page, byte[] text);
		[DllImport(Lib)] internal static extern uint HPDF_Page_ShowTextNextLine(IntPtr page, byte[] text);
		[DllImport(Lib)] internal static extern uint HPDF_Page_SetTextMatrix(IntPtr page, float a, float b, float c, float d, float x, float y);
		[DllImport(Lib)] internal static extern uint HPDF_Page_DrawImage(IntPtr page, IntPtr image, float x, float y, float width, float height);
	}
}
