namespace Conecta3VNET
{
	using System;

	/// <summary>
	/// Parametros de configuración que XConfig lee y graba en Config1.txt.
	/// </summary>
	public class FMemo
	{
		/// <summary>
		/// Teléfono y clave del equipo, y 'S' para añadir "v" al final de los mensajes.
		/// </summary>
		public string TLF_Eq;
		public string PWD_Eq;
		public char   SendV;

		/// <summary>
		/// Líneas de equipos ("nombre,tipo[,dirección]") y de escenas ("nombre,comandos").
		/// </summary>
		public string[] LineaEquipos;
		public string[] LineaEscenas;

		public char   CalX10;
		public char   HabiEnvio;
		public string Tlf1;
		public string Tlf2;
		public string Tlf3;
		public string sCalX10;
		public string sE1;
		public string sE2;
		public string sE3;
		public int    tE1;
		public int    tE2;
		public int    tE3;
		public char   cAlimenta;
		public char   cTMAX;
		public char   cTMIN;
		public string sTMAX;
		public string sTMIN;
		public char   cIden;
		public int    nIden;
		public int    EVX_H;
		public int    EVX_D;
		public int    EVX_F;
		public string EVX_T;

		public FMemo()
		{
		}

		/// <summary>
		/// Pone todos los valores por defecto.
		/// </summary>
		public void ResetValores()
		{
			TLF_Eq = "";
			PWD_Eq = "";
			SendV  = 'N';
			LineaEquipos = new string[0];
			LineaEscenas = new string[0];
			CalX10    = 'N';
			HabiEnvio = 'N';
			Tlf1 = "";
			Tlf2 = "";
			Tlf3 = "";
			sCalX10 = "";
			sE1 = "";
			sE2 = "";
			sE3 = "";
			tE1 = 0;
			tE2 = 0;
			tE3 = 0;
			cAlimenta = 'N';
			cTMAX = 'N';
			cTMIN = 'N';
			sTMAX = "";
			sTMIN = "";
			cIden = 'N';
			nIden = 0;
			EVX_H = 0;
			EVX_D = 0;
			EVX_F = 0;
			EVX_T = "";
		}
	}
}
