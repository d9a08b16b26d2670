/*
 * Escenas saves three scenes, opens the main window and ticks the first and third scenes.
 * Contestar answers the dialogs that clicking the scenes panel's send button opens. Anything sent
 * is read back from sms-outbox.txt.
 */
using System;
using System.Windows.Forms;
using Conecta3VNET;
using Xunit;

public class EnvioTests : Prueba
{
	private PES Escenas(string tlf, char v)
	{
		Config(tlf, v, new string[0], new string[] { "Luces,E1", "Riego,E2", "Alarma,E3,E4" });
		PES pes = Campo<PES>(Abrir(), "pes");
		Campo<ListView>(pes, "listView1").Items[0].Checked = true;
		Campo<ListView>(pes, "listView1").Items[2].Checked = true;
		return pes;
	}

	[Fact]
	public void EnviarEscenasMarcadas()
	{
		PES pes = Escenas("600111222", 'S');
		Contestar(Responder(DialogResult.Yes));
		Clic(pes, "button1");

		XConfig.FConfig.SendV = 'N';
		Contestar(Responder(DialogResult.Yes));
		Clic(pes, "button1");

		Assert.Equal(new string[] { "Envio de Mensajes", "Envio de Mensajes" }, Ventanas.ToArray());
		// Each expected message is the phone, a tab and the password, followed by the ticked
		// scenes' commands separated by spaces. The trailing "v" appears only while SendV is 'S'.
		Assert.Equal(new string[] { "600111222\t1234 E1 E3,E4  v", "600111222\t1234 E1 E3,E4  " }, Enviados());
	}

	[Fact]
	public void SinMarcarOContestandoNoNoSeEnvia()
	{
		PES pes = Escenas("600111222", 'S');
		// Answering No sends nothing. With every scene unticked, no dialog opens at all, so
		// Ventanas still holds one title.
		Contestar(Responder(DialogResult.No));
		Clic(pes, "button1");
		Assert.Single(Ventanas);

		foreach (ListViewItem item in Campo<ListView>(pes, "listView1").Items)
			item.Checked = false;
		Clic(pes, "button1");
		Assert.Single(Ventanas);
		Assert.Empty(Enviados());
	}

	[Fact]
	public void EnvioRechazadoAvisaYLanza()
	{
		PES pes = Escenas("", 'S');
		// With an empty phone the send fails: an error dialog opens and is answered with OK, and
		// then the exception propagates out of the click.
		Contestar(Responder(DialogResult.Yes), Responder(DialogResult.OK));
		Exception e = Assert.Throws<Exception>(delegate { Clic(pes, "button1"); });

		Assert.Equal("SMS send failed.", e.Message);
		Assert.Equal(new string[] { "Envio de Mensajes", "Error En Envio Del SMS" }, Ventanas.ToArray());
		Assert.Empty(Enviados());
	}
}
