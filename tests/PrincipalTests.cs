/*
 * These tests cover the main window: the state after Main, reloading scenes once they are saved,
 * and scheduling a send with Temporizar. Application.Run and ShowDialog block, so their windows
 * are inspected and answered through the Contestar callbacks.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Conecta3VNET;
using Xunit;

public class PrincipalTests : Prueba
{
	[Fact]
	public void MainAbreLasEscenas()
	{
		Config("600111222", 'S', new string[0], new string[] { "Luces,E1" });
		string[] escenas = null;
		bool soloEscenas = false;
		// The callback runs while Application.Run is blocking. Closing the window lets Invoke
		// return.
		Contestar(delegate(Form f)
		{
			escenas = Filas(Campo<PES>(f, "pes"));
			// At start, only the scenes panel should be visible.
			soloEscenas = Campo<PES>(f, "pes").P1.Visible && !Campo<CPEQ>(f, "cpeq").P1.Visible && !Campo<CPES>(f, "cpes").P1.Visible;
			f.Close();
		});

		typeof(Principal).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

		Assert.Equal(new string[] { "Conecta3" }, Ventanas.ToArray());
		Assert.Equal(new string[] { "Luces" }, escenas);
		Assert.True(soloEscenas);
	}

	[Fact]
	public void EscenasGrabadasSeVenAlVolver()
	{
		Config("600111222", 'S', new string[0], new string[] { "Luces,E1" });
		Principal p = Abrir();
		CPES cpes = Campo<CPES>(p, "cpes");
		p.Menu.MenuItems[3].PerformClick();
		Assert.True(cpes.P1.Visible);
		Campo<TextBox>(cpes, "TB1").Text = "Riego";
		Campo<TextBox>(cpes, "TB2").Text = "E2";
		Clic(cpes, "button2");
		Clic(cpes, "button1");

		// The save set RecargaEscenas, so the Escenas menu item should reload the scenes panel and
		// clear the flag.
		p.Menu.MenuItems[0].PerformClick();

		Assert.Equal(new string[] { "Riego", "Luces" }, Filas(Campo<PES>(p, "pes")));
		Assert.False(XConfig.RecargaEscenas);
	}

	[Fact]
	public void TemporizarEnviaAlCumplirse()
	{
		Config("600111222", 'S', new string[0], new string[] { "Luces,E1" });
		Principal p = Abrir();
		Timer timer1 = Campo<Timer>(p, "timer1");
		// In Retardo, button2 is OK. Five minutes gives an interval of 5 × 60000 = 300000 ms.
		Contestar(delegate(Form f) { ((Retardo)f).ND1.Value = 5; Clic(f, "button2"); });
		p.Menu.MenuItems[1].PerformClick();
		Assert.True(timer1.Enabled);
		Assert.Equal(5 * 60000, timer1.Interval);

		Campo<ListView>(Campo<PES>(p, "pes"), "listView1").Items[0].Checked = true;
		Contestar(Responder(DialogResult.Yes));
		// OnTick is invoked through reflection so the tick fires at once instead of after five
		// minutes. The handler stops the timer and sends as the send button does.
		typeof(Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(timer1, new object[] { EventArgs.Empty });

		Assert.False(timer1.Enabled);
		Assert.Equal(new string[] { "600111222\t1234 E1  v" }, Enviados());
	}

	[Fact]
	public void TemporizarCanceladoNoProgramaNada()
	{
		Config("600111222", 'S', new string[0], new string[] { "Luces,E1" });
		Principal p = Abrir();
		// button1 dismisses the dialog without OK, so the timer must stay disabled.
		Contestar(delegate(Form f) { Clic(f, "button1"); });
		p.Menu.MenuItems[1].PerformClick();

		Assert.Equal(new string[] { "Temporizar" }, Ventanas.ToArray());
		Assert.False(Campo<Timer>(p, "timer1").Enabled);
	}
}
