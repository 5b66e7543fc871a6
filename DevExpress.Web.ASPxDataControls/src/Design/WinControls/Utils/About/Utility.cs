/*
 * Looks up and checks serial numbers stored in the registry for a list of product codes. Get tries
 * each code in order: GetS pairs LookId's registry key id with Read, and the first value that
 * Check accepts is returned, otherwise an empty string. Read turns the stored pairs of letters
 * into characters and uppercases them. Check splits the result into dash-separated fields and runs
 * a checksum loop over them with Calc and UpdateAbba. All members are static, and nothing is kept
 * between calls.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.About
{
	using System;

	public class Utility
	{
		/// <summary>
		/// Codes at or above this value share one registry key and are stored under a value named
		/// by the code; lower codes each have their own key and use its default value.
		/// </summary>
		private const int UNI_PRODUCT_START = 100;

		/// <summary>
		/// Opens HKEY_CLASSES_ROOT\Licenses\{id} and returns null when the key or the value is
		/// missing; the finally block closes the key even if reading throws.
		/// </summary>
		static string Read(Guid id, int num)
		{
			object result=null;
			Microsoft.Win32.RegistryKey Key = 
				Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Licenses\\" + id.ToString());
			if (Key == null) return null;
			try 
			{
				result =  Key.GetValue(num>=UNI_PRODUCT_START?num.ToString():null); 
			} 
			finally 
			{
				Key.Close();
			}
			if (result == null) return null;
			string ret = "";
			string s = result.ToString();
			// Each output character comes from two input letters, each taken as an offset from 'a'
			// and mixed with its position; the mask drops an odd trailing letter, e.g. 7 stored
			// letters give 3 characters.
			for (int i=0;i<(s.Length&0xfe)/2;i++) 
			{
				char c = Convert.ToChar((((s[i*2]-'a')<<4)+(s[i*2+1]-'a')^i*123)&255);
				ret += c;
			}
			return ret.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Each value read is checked against the whole code list, so a serial stored under one
		/// code passes if its prefix matches any listed code; an empty list gives "".
		/// </summary>
		public static string Get(int[] nc)
		{
			foreach(int n in nc)
			{
				string s = GetS ( n) ;
				  if(Check(nc, s))
					return s;
			}
			return "";
		}

		/// <summary>
		/// The registry codes of a product kind: the grid and editors use 111 and 112, the codes
		/// their About box looks up; other kinds have none (null).
		/// </summary>
		public static int[] GetProductCodes(ProductKind kind)
		{
			if((kind & ProductKind.ASPxGrid) != 0) return new int[] {111, 112};
			return null;
		}

		protected static string GetS (int n)
		{
			return Read(LookId(n), n);
		}

	/// <summary>
	/// Codes below 100 that are not listed fall through to the empty Guid.
	/// </summary>
	static Guid LookId(int i)
	{
		if (i>=UNI_PRODUCT_START) 
			return new Guid(1415493604U, 34985, 19867, 185, 24, 19, 27, 201, 0, 127, 88);

		// Here is guids from persentations of different versions of controls
		switch(i)
		{
			case 60:	// NTabControl 3.0 dnp
				return new Guid(4271153643U, 42554, 19271, 180, 32, 151, 131, 135, 47, 119, 251);
			case 61: // TabControl 3.0
				return new Guid(3141141989U, 58276, 19247, 147, 202, 176, 208, 33, 144, 73, 35);
			case 62:		// TabControl 3.2
				return new Guid(2014701621U, 64412, 20193, 157, 101, 41, 158, 84, 138, 170, 111);
			// Diseno
			case 63:	// 3.0 dnp
				return new Guid(2575539970U, 8215, 17361, 162, 205, 29, 67, 96, 100, 61, 221);
			case 64: // 3.0 dnp in form
				return new Guid(2529412327U, 51287, 18644, 175, 47, 74, 69, 99, 2, 38, 180);
			// DayView
			case 65:	// 4.0
				return new Guid(2973011876U, 22461, 19890, 181, 48, 255, 238, 89, 165, 75, 225);
			case 66:		// 3.0
				return new Guid(3629347393U, 26509, 19193, 167, 158, 100, 205, 190, 191, 18, 241);
			// MonthView
			case 67:		// 0.97;
				return new Guid(22490794, 10140, 18138, 145, 20, 73, 97, 86, 180, 144, 103);
			// HPB*
			case 68:
				return new Guid(2856582, 22614, 17536, 157, 163, 85, 215, 82, 226, 165, 182);
			//  OWB*
			case 69:	// OWB 3.2
				return new Guid(165050987U, 44759, 17151, 147, 188, 156, 75, 228, 12, 138, 179);
			case 70:	// 3.0
				return new Guid(3430115914U, 41407, 19812, 163, 23, 45, 76, 160, 154, 83, 107);
			// WinEdit
			case 71:	// WinEdit 4.0
				return new Guid(348389198U, 63422, 20089, 164, 178, 50, 54, 223, 77, 232, 24);
			case 72:   // 4.0
				return new Guid(2238449567U, 24131, 17295, 168, 12, 170, 100, 221, 243, 167, 40);
			// SC*
			case 73:	// SC 3.2
				return new Guid(1283443170U, 48189, 18299, 172, 81, 86, 200, 77, 174, 180, 14);
			case 74:	// SC SDK 3.0
				return new Guid(2969463415U, 1036, 18993, 158, 92, 196, 122, 183, 10, 111, 255);
			case 75:	// SC 4.0
				return new Guid(303558928, 1082, 18824, 132, 66, 133, 11, 105, 228, 148, 145);
			// AM*
			case 76:	// AM 3.2
				return new Guid(1939985426U, 44505, 18791, 163, 52, 251, 59, 219, 226, 73, 67);
			// BM*
			case 77:	// BM 4.2
				return new Guid(1066438748U, 52474, 17691, 150, 78, 240, 161, 187, 190, 103, 57);
			case 78:	// BM 4.1
				return new Guid(1754340030U, 58836, 18809, 140, 96, 205, 252, 49, 205, 199, 41);
			// RL*
			case 79:	// RL 4.1
				return new Guid(2088394415, 4083, 16461, 185, 19, 23, 228, 3, 56, 212, 179);
			case 80:	// RL 4.1 international dialog
				return new Guid(1639595444U, 46689, 16429, 138, 42, 8, 90, 11, 219, 6, 194);
			// OL*
			case 81:	// OL 4.1
				return new Guid(3348725830U, 42040, 18072, 140, 85, 177, 2, 57, 213, 95, 237);
			// DX-Suite
			case 82:	// 4.0
				return new Guid(3597369477U, 46006, 18513, 149, 168, 227, 239, 119, 112, 111, 202);
		}
         return new Guid();
	}

	/// <summary>
	/// Folds the characters of s into a 16-bit value; strings shorter than 4 characters are
	/// replaced with "Unknown" first.
	/// </summary>
	static uint Calc(string s)
	{
		ushort a=0;
		double corrupter=1;
		int b=0x03;
		uint l=0;
		if (s.Length<4) s="Unknown";
		int m=s.Length;
		for (;l<m;l++) 
		{
			byte c = (byte)s[(int)l];
		  corrupter=Math.Acos(c);
		  corrupter+=a;
		  a=(ushort)((c^((uint)a<<1))+l*a+(ushort)(corrupter-corrupter));
		  b+=c;
		}
		a+=(ushort)(a-b/2-a+b/2);
		return a;
	}
	/// <summary>
	/// Returns its input unchanged when it is in the table and 789 when it is not; the first table
	/// entry maps to 534 when the serial satisfies the condition below.
	/// </summary>
	static ushort UpdateAbba(ushort a, int serial) 
	{
		ushort[] updated = new ushort[]{
			(ushort)52987,
			(ushort)21384,
			(ushort)51701,
			(ushort)23926,
			(ushort)24437,
			(ushort)3780,
			(ushort)45108
		};
		for (int i=0;i<updated.Length;i++)
		  if (updated[i]==a)
		  {
			  if (i==0)
				if (serial<=7000 || serial-1010==9906)
				  return 534;
			  return a;
		  }
		return 789;
	}
	
	/// <summary>
	/// Accepts only 23- or 25-character strings: a 2- or 4-digit product code, 4 hex digits, 8 hex
	/// digits and 6 decimal digits, joined by dashes, e.g. 2+1+4+1+8+1+6 = 23. Any parse failure
	/// returns false.
	/// </summary>
	public static bool Check(int[] pcodes, string s) 
	{
		if (s == null || s.Length != 23 && s.Length != 25) return false;
		bool bFind=false;
		int pc=0;
		int len = 0;
		// A third character that is not a dash means a 4-digit code, which moves every later field
		// 2 places right.
		if (s[2] != '-') len = 2;
		try 
		{
			// The prefix is the same on every pass; the loop only compares it with each code.
			for(int i = 0; i<pcodes.Length; i++)
			{
				pc = Convert.ToInt32(s.Substring(0, 2 + len));
				if  (pc == pcodes[i])
				{ bFind = true; break; }
			}
			if(!bFind)
				return bFind;
			ushort a = Convert.ToUInt16(s.Substring(3 + len, 4), 16);
			uint r = Convert.ToUInt32(s.Substring(8 + len, 8), 16);
			int serial = Convert.ToInt32(s.Substring(17 + len, 6));
			a = UpdateAbba(a, serial);
			// Counts down from a-1 to 0. At each multiple of 123, it formats the fields again with
			// the current index and XORs their Calc value into r, and every step subtracts a term
			// from r. The number of steps depends on the value UpdateAbba returned, and the final
			// r must equal the fixed constant.
			for (int i=a-1;i>=0;i--) 
			{
				if (i%123==0) 
				{
					if (pc < UNI_PRODUCT_START)
						s = string.Format("{0:D2}-{1:X4}-{2:X8}-{3:D6}", pc, a, i, serial);
					else
						s = string.Format("{0:D4}-{1:X4}-{2:X8}-{3:D6}", pc, a, i, serial);
					r ^= Calc(s);
				}
				r -= (uint)(i*a*serial + ((serial*(i+1))<<pc));
			}
			if (r != 1835625317U) return false;
		} 
		catch 
		{
			return false;
		}
		return true;
	}
	}
}
