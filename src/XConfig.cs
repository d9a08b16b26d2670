/*
 * Holds the program's configuration in one shared static FMemo and saves it to a line-based text
 * file. Cargar must run before anything reads FConfig. It always replaces FConfig, then reads
 * fields in a fixed order; on any missing line or parse error it resets the values and calls
 * Salvar to rewrite the file. Salvar writes the same fields in the same order, with each list
 * preceded by its count, so the two methods must change together.
 */
namespace Conecta3VNET
{
	using System;
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// Clase de Tratamiento de datos de parametros para el programa.
	/// </summary>

	public class XConfig
	{
		/// <summary>
		/// Variable de Estado para recargar el ListBox de equipos.
		/// </summary>
		public static bool RecargaEquipos;

		/// <summary>
		/// Variable de Estado para recargar el ListBox de escenas.
		/// </summary>
		public static bool RecargaEscenas;

		/// <summary>
		/// Clase de parametros de configuración.
		/// </summary>
		public static FMemo FConfig = null;

		public XConfig()
		{
		}

		/// <summary>
		/// Tranforma una dirección almacenada en formato "X-N" a un numero X10 para envio por AMS
		/// </summary>
		/// <param name="A">Dirección al estilo X-N</param>
		/// <param name="F">Forzar estado 1 (ON)</param>
		/// <returns></returns>
		public static string X2Ams(string A,bool F)
		{
			// Takes the lower-cased first character as the letter and parses the rest as N from 1
			// to 15, mapped through V[N-1]; for example "B10" gives 'b' and V[9]='a', so with F
			// true the result is "xbaa" and with F false "xban".
			char X=A.ToLower()[0];
			char[]V={'1','2','3','4','5','6','7','8','9','a','b','c','d','e','f'};
			int  N=int.Parse(A.Substring(1));
			if(F)return "x"+X+""+V[N-1]+"a";
			else return "x"+X+""+V[N-1]+"n";
		}

		/// <summary>
		/// Dirección X10 a Número para envio por AMS
		/// </summary>
		/// <param name="A">Dirección X10</param>
		/// <returns></returns>
		public static string X2Ams(string A)
		{
			char X=A.ToLower()[0];
			char[]V={'1','2','3','4','5','6','7','8','9','a','b','c','d','e','f'};
			// This overload indexes V[N] directly, so N must be 0 to 14; "C3" yields "c4", with no
			// prefix or suffix.
			int  N=int.Parse(A.Substring(1));
			return ""+X+V[N];
		}

		/// <summary>
		/// Graba el fichero de configuración.
		/// </summary>
		public static void Salvar()
		{
			FileStream   fs=null;
			StreamWriter sw=null;

			try
			{
				// FileMode.Create truncates any existing file, and the relative path resolves
				// against the current working directory.
				fs = new FileStream("./Config1.txt", FileMode.Create, FileAccess.Write);
				sw = new StreamWriter(fs);

				sw.WriteLine(FConfig.TLF_Eq);
				sw.WriteLine(FConfig.PWD_Eq);
				sw.WriteLine(FConfig.SendV);

				int E = FConfig.LineaEquipos.Length;
				int A;

				// Each list is written as its count on one line followed by that many lines, which
				// is how Cargar knows where the list ends.
				sw.WriteLine(E);
				for(A=0;A<E;A++)
					sw.WriteLine(FConfig.LineaEquipos[A]);

				E = FConfig.LineaEscenas.Length;
				sw.WriteLine(E);
				for(A=0;A<E;A++)
					sw.WriteLine(FConfig.LineaEscenas[A]);

				sw.WriteLine(FConfig.CalX10);
				sw.WriteLine(FConfig.HabiEnvio);
				sw.WriteLine(FConfig.Tlf1);
				sw.WriteLine(FConfig.Tlf2);
				sw.WriteLine(FConfig.Tlf3);
				sw.WriteLine(FConfig.sCalX10);
				sw.WriteLine(FConfig.sE1);
				sw.WriteLine(FConfig.sE2);
				sw.WriteLine(FConfig.sE3);
				sw.WriteLine(FConfig.tE1);
				sw.WriteLine(FConfig.tE2);
				sw.WriteLine(FConfig.tE3);
				sw.WriteLine(FConfig.cAlimenta);
				sw.WriteLine(FConfig.cTMAX);
				sw.WriteLine(FConfig.cTMIN);
				sw.WriteLine(FConfig.sTMAX);
				sw.WriteLine(FConfig.sTMIN);
				sw.WriteLine(FConfig.cIden);
				sw.WriteLine(FConfig.nIden);
				sw.WriteLine(FConfig.EVX_H);
				sw.WriteLine(FConfig.EVX_D);
				sw.WriteLine(FConfig.EVX_F);
				sw.WriteLine(FConfig.EVX_T);

				sw.Flush();
				sw.Close();
				fs.Close();

			}
			catch(Exception)
			{
				// The failure is only shown to the user and not rethrown, so the save at the end
				// of Cargar does not raise past this point.
				MessageBox.Show("No se puede grabar el fichero de configuración","ERROR",MessageBoxButtons.OK,MessageBoxIcon.Error);	
				if(fs!=null)fs.Close();
			}
		}

		/// <summary>
		/// Lee el fichero de configuración.
		/// </summary>
		public static void Cargar()
		{
			FileStream   fs=null;
			StreamReader sr=null;
			string       A ="";

			// A new FMemo is created before reading, so fields assigned before a failure are later
			// overwritten by ResetValores.
			FConfig = new FMemo();

			try
			{
				fs = new FileStream("./Config1.txt", FileMode.Open, FileAccess.Read);
				sr = new StreamReader(fs);

				FConfig.TLF_Eq = sr.ReadLine();
				// ReadLine returns null at end of file; each such check throws, so a short file
				// falls into the catch below.
				if(FConfig.TLF_Eq==null)throw new Exception("");

				FConfig.PWD_Eq = sr.ReadLine();
				if(FConfig.PWD_Eq==null)throw new Exception("");

				A = sr.ReadLine();
				if(A==null)throw new Exception("");
				// An empty line makes A[0] throw too, which also leads to the reset path.
				FConfig.SendV = A[0];

				A = sr.ReadLine();
				if(A==null)throw new Exception("");

				// A non-numeric count throws from int.Parse, and a negative one throws when the
				// array is allocated.
				int E = int.Parse(A);
				FConfig.LineaEquipos = new string[E];

				int B;
				for(B=0;B<E;B++)
				{
					FConfig.LineaEquipos[B] = sr.ReadLine();
					if(FConfig.LineaEquipos[B]==null)throw new Exception("");
				}

				A = sr.ReadLine();
				if(A==null)throw new Exception("");
				E = int.Parse(A);
				FConfig.LineaEscenas = new string[E];

				for(B=0;B<E;B++)
				{
					FConfig.LineaEscenas[B] = sr.ReadLine();
					if(FConfig.LineaEscenas[B]==null)throw new Exception("");
				}

				A = sr.ReadLine();
				if(A==null)throw new Exception("");
				FConfig.CalX10 = A[0];

				A = sr.ReadLine();
				if(A==null)throw new Exception("");
				FConfig.HabiEnvio = A[0];
				
				FConfig.Tlf1 = sr.ReadLine();
				if(FConfig.Tlf1==null)throw new Exception("");
				
				FConfig.Tlf2 = sr.ReadLine();
				if(FConfig.Tlf2==null)throw new Exception("");

				FConfig.Tlf3 = sr.ReadLine();
				if(FConfig.Tlf3==null)throw new Exception("");

				FConfig.sCalX10 = sr.ReadLine();
				if(FConfig.sCalX10==null)throw new Exception("");

				FConfig.sE1 = sr.ReadLine();
				if(FConfig.sE1==null)throw new Exception("");

				FConfig.sE2 = sr.ReadLine();
				if(FConfig.sE2==null)throw new Exception("");

				FConfig.sE3 = sr.ReadLine();
				if(FConfig.sE3==null)throw new Exception("");

				A = sr.ReadLine();
				if(A==null)throw new Exception("");
				FConfig.tE1 = int.Parse(A);

				A = sr.ReadLine();
				if(A==null)throw new Exception("");
				FConfig.tE2 = int.Parse(A);

				A = sr.ReadLine();
				if(A==null)throw new Exception("");
				FConfig.tE3 = int.Parse(A);

				A = sr.ReadLine();
				if(A==null)throw new Exception("");
				FConfig.cAlimenta = A[0];

				A = sr.ReadLine();
				if(A==null)throw new Exception("");
				FConfig.cTMAX = A[0];

				A = sr.ReadLine();
				if(A==null)throw new Exception("");
				FConfig.cTMIN = A[0];

				FConfig.sTMAX = sr.ReadLine();
				if(FConfig.sTMAX==null)throw new Exception("");

				FConfig.sTMIN = sr.ReadLine();
				if(FConfig.sTMIN==null)throw new Exception("");

				A = sr.ReadLine();
				if(A==null)throw new Exception("");
				FConfig.cIden = A[0];

				A = sr.ReadLine();
				if(A==null)throw new Exception("");
				FConfig.nIden = int.Parse(A);

				A = sr.ReadLine();
				if(A==null)throw new Exception("");
				FConfig.EVX_H = int.Parse(A);

				A = sr.ReadLine();
				if(A==null)throw new Exception("");
				FConfig.EVX_D = int.Parse(A);

				A = sr.ReadLine();
				if(A==null)throw new Exception("");
				FConfig.EVX_F = int.Parse(A);

				FConfig.EVX_T = sr.ReadLine();
				if(FConfig.EVX_T==null)throw new Exception("");
	
				sr.Close();
				fs.Close();				
			}
			catch(Exception)
			{
				try
				{
					if(fs != null)fs.Close();
				}
				catch(Exception){}

				// Any read error discards everything read so far: values return to defaults and
				// the file is rewritten, so a file that ends right after the scene list is
				// replaced by a complete default one.
				FConfig.ResetValores();
				Salvar();
			}
		}
	}
}
