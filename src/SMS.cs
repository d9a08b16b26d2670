/*
 * Sends a text message through the native sms.dll API. EnviaTexto builds the text from the
 * configured password and asks for confirmation. SendMessage then opens a send-mode handle, fills
 * a destination address buffer, sends the message as UTF-16 and closes the handle in its finally
 * block. Failures to open or send surface as exceptions from SendMessage.
 */
using System;
using System.Runtime.InteropServices;

namespace Conecta3VNET
{
	public class SMS 
	{ 
		/// <summary>
		/// The result is treated as success only when it is zero, both here and for SmsSendMessage.
		/// </summary>
		[DllImport("sms.dll")] 
		private static extern IntPtr SmsOpen( 
			string ptsMessageProtocol, 
										IntPtr dwMessageModes, 
										ref IntPtr psmshHandle, 
										IntPtr phMessageAvailableEvent); 

		[DllImport("sms.dll")] 
		private static extern IntPtr SmsSendMessage( 
			IntPtr smshHandle, 
										IntPtr psmsaSMSCAddress, 
										IntPtr psmsaDestinationAddress, 
										IntPtr pstValidityPeriod, 
										byte[] pbData, 
										IntPtr dwDataSize, 
										byte[] pbProviderSpecificData, 
										IntPtr dwProviderSpecificDataSize, 
										SMS.SMS_DATA_ENCODING smsdeDataEncoding, 
										IntPtr dwOptions, 
										IntPtr psmsmidMessageID); 

		[DllImport("sms.dll")] 
		private static extern IntPtr SmsClose(IntPtr smshHandle); 

		private static string SMS_MSGTYPE_TEXT = "Microsoft Text SMS Protocol"; 
		private static long SMS_MODE_SEND = 0x2; 
		private static long SMS_OPTION_DELIVERY_NONE = 0x0; 
		private static long SMS_OPTION_DELIVERY_NO_RETRY = 0x1; 
		private static long PS_MESSAGE_OPTION_NONE = 0x0; 

		private enum SMS_DATA_ENCODING 
		{ 
			SMSDE_OPTIMAL, 
			SMSDE_GSM, 
			SMSDE_UCS2 
		} 

		private enum PROVIDER_SPECIFIC_MESSAGE_CLASS 
		{ 
			PS_MESSAGE_CLASS0, 
			PS_MESSAGE_CLASS1, 
			PS_MESSAGE_CLASS2, 
			PS_MESSAGE_CLASS3 
		} 

		private enum PROVIDER_SPECIFIC_REPLACE_OPTION 
		{ 
			PSRO_NONE, 
			PSRO_REPLACE_TYPE1, 
			PSRO_REPLACE_TYPE2, 
			PSRO_REPLACE_TYPE3, 
			PSRO_REPLACE_TYPE4, 
			PSRO_REPLACE_TYPE5, 
			PSRO_REPLACE_TYPE6, 
			PSRO_REPLACE_TYPE7, 
			PSRO_RETURN_CALL, 
			PSRO_DEPERSONALIZATION 
		} 

		private struct TEXT_PROVIDER_SPECIFIC_DATA 
		{ 
			public IntPtr dwMessageOptions; 
			public SMS.PROVIDER_SPECIFIC_MESSAGE_CLASS psMessageClass; 
			public SMS.PROVIDER_SPECIFIC_REPLACE_OPTION psReplaceOption; 
		} 

		/// <summary>
		/// Sends the configured password, the text and an optional "v" to TLF_Eq after a Yes in the
		/// confirmation box. The "v" is added only when Limpio is false and SendV is 'S': password
		/// "P" and text "C12" give "P C12 v", otherwise "P C12 " with its trailing space.
		/// </summary>
		public static void EnviaTexto(string Txt,bool Limpio)
		{
			string tmpV="";
			if (!Limpio)
				if (XConfig.FConfig.SendV=='S') 
					tmpV="v";

			if (System.Windows.Forms.MessageBox.Show("Desea continuar?","Envio de Mensajes", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1)==System.Windows.Forms.DialogResult.Yes)
				SMS.SendMessage(XConfig.FConfig.TLF_Eq,XConfig.FConfig.PWD_Eq+" "+Txt+" "+tmpV);
		}

		/// <summary>
		/// Throws when opening or sending fails; the handle is closed whenever SmsOpen set it.
		/// </summary>
		public static void SendMessage(string sPhoneNumber, string sMessage)
		{ 
			IntPtr smshHandle = IntPtr.Zero; 

			try 
			{ 
				IntPtr hr = SmsOpen(SMS_MSGTYPE_TEXT, (IntPtr)SMS_MODE_SEND, ref smshHandle ,IntPtr.Zero); 
				if (hr != IntPtr.Zero) 
					throw new Exception("Could not open SMS."); 

				// Destination address buffer: a 32-bit zero, then the phone number's UTF-16 bytes,
				// with the remaining bytes left at zero after the number.
				byte[] tspData = new byte[516]; 
				unsafe 
				{ 
					// Pins the array so the pointer passed to SmsSendMessage stays valid for the
					// call.
					fixed (byte* ptspData = &tspData[0]) 
					{ 
						byte* pCurrent = ptspData; 
						Marshal.WriteInt32((IntPtr)pCurrent, 0); 
						pCurrent = pCurrent+4; 
						// Two bytes per character: a nine-digit number fills bytes 4 to 21.
						byte[] rgPhoneNumber = System.Text.Encoding.Unicode.GetBytes(sPhoneNumber); 

						foreach (byte b in rgPhoneNumber) 
						{ 
							Marshal.WriteByte((IntPtr)pCurrent, b); 
							pCurrent++; 
						} 

						byte[] rgProviderSpecific = new byte[12]; 
						// Message bytes in UTF-16; iSize is their count, e.g. 8 for "Hola".
						byte[] rgData = System.Text.Encoding.Unicode.GetBytes(sMessage); 
						int iSize = rgData.Length; 
						hr = SmsSendMessage(smshHandle, IntPtr.Zero, (IntPtr)ptspData, 
							IntPtr.Zero, 
							rgData, (IntPtr)iSize, rgProviderSpecific, (IntPtr)rgProviderSpecific.Length, 
							SMS_DATA_ENCODING.SMSDE_OPTIMAL, (IntPtr)SMS_OPTION_DELIVERY_NONE, 
							IntPtr.Zero); 

						// Shows an error box and then throws; the finally block still closes the
						// handle.
						if (hr != IntPtr.Zero) 
						{ 
							System.Windows.Forms.MessageBox.Show("La Aplicación Se va a cerrar!!!","Error En Envio Del SMS", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
							throw new Exception("SMS send failed."); 
						}
					} 
				} 
			} 
			finally 
			{ 
				// Skipped when SmsOpen never set a handle.
				if (smshHandle != IntPtr.Zero) 
				{ 
					SmsClose(smshHandle); 
				} 
			} 
		} 
	} 
}
