/*
 * Binds the fpengine.dll calls the form uses to run a fingerprint reader, plus user32 GetDC and
 * ReleaseDC for drawing the scanned image. The form calls OpenDevice and then LinkDevice once, and
 * starts EnrollTemplate or CaptureTemplate. It then polls GetWorkMsg and GetRetMsg and fetches the
 * finished template with GetTemplateByEnl or GetTemplateByCap.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace vbdemo
{
	internal static class fpengine
	{
		/// <summary>
		/// These are the stage codes GetWorkMsg returns, and the form switches on them, so changing
		/// a value changes which branch runs.
		/// </summary>
		public const int FPM_DEVICE = 1;

		public const int FPM_PLACE = 2;

		public const int FPM_LIFT = 3;

		public const int FPM_CAPTURE = 4;

		public const int FPM_GENCHAR = 5;

		public const int FPM_ENRFPT = 6;

		public const int FPM_NEWIMAGE = 7;

		public const int FPM_TIMEOUT = 8;

		public const int FPM_IMGVAL = 9;

		/// <summary>
		/// Window and device-context handles are passed as 32-bit ints, and the form converts its
		/// Handle with ToInt32 before calling.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetDC", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = false)]
		public static extern int GetDC(int hwnd);

		[DllImport("user32.dll", EntryPoint = "ReleaseDC", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = false)]
		public static extern int ReleaseDC(int hwnd, int hdc);

		[DllImport("fpengine.dll", EntryPoint = "MatchTemplate", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = false)]
		public static extern int MatchTemplate(ref byte pSrcData, ref byte pDstData);

		/// <summary>
		/// A byte passed by reference from an array's first element hands the native side the
		/// address of that array's data. DstSize is the second buffer's length, and the form passes
		/// 512.
		/// </summary>
		[DllImport("fpengine.dll", EntryPoint = "MatchTemplateOne", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = false)]
		public static extern int MatchTemplateOne(ref byte pSrcData, ref byte pDstData, int DstSize);

		[DllImport("fpengine.dll", EntryPoint = "DrawImage", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = false)]
		public static extern int DrawImage(int hdc, int left, int top);

		[DllImport("fpengine.dll", EntryPoint = "SetTimeOut", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = false)]
		public static extern object SetTimeOut(double time);

		[DllImport("fpengine.dll", EntryPoint = "OpenDevice", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = false)]
		public static extern int OpenDevice(int comnum, int nbaud, int style);

		[DllImport("fpengine.dll", EntryPoint = "LinkDevice", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = false)]
		public static extern int LinkDevice(int pw);

		[DllImport("fpengine.dll", EntryPoint = "CloseDevice", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = false)]
		public static extern int CloseDevice();

		/// <summary>
		/// These return no result, and the form learns progress and outcome only by polling
		/// GetWorkMsg and GetRetMsg afterwards.
		/// </summary>
		[DllImport("fpengine.dll", EntryPoint = "CaptureTemplate", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = false)]
		public static extern void CaptureTemplate();

		[DllImport("fpengine.dll", EntryPoint = "EnrollTemplate", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = false)]
		public static extern void EnrollTemplate();

		/// <summary>
		/// Each writes a template into the buffer behind the byte reference and its length through
		/// the int reference. The form calls each only after the matching stage reports success.
		/// </summary>
		[DllImport("fpengine.dll", EntryPoint = "GetTemplateByCap", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = false)]
		public static extern int GetTemplateByCap(ref byte tpbuf, ref int tpsize);

		[DllImport("fpengine.dll", EntryPoint = "GetTemplateByEnl", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = false)]
		public static extern int GetTemplateByEnl(ref byte fpbuf, ref int fpsize);

		[DllImport("fpengine.dll", EntryPoint = "GetWorkMsg", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = false)]
		public static extern int GetWorkMsg();

		[DllImport("fpengine.dll", EntryPoint = "GetRetMsg", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true, ExactSpelling = false)]
		public static extern int GetRetMsg();
	}
}
