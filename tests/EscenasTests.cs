using System.Windows.Forms;
using Conecta3VNET;
using Xunit;

public class EscenasTests : Prueba
{
	[Fact]
	public void EditarYGrabarEscenas()
	{
		Config("600111222", 'S', new string[0], new string[] { "Luces,E1", "Riego,E2", "Alarma,E3" });
		Principal p = Abrir();
		p.Menu.MenuItems[3].PerformClick();
		CPES cpes = Campo<CPES>(p, "cpes");
		TextBox nombre = Campo<TextBox>(cpes, "TB1");
		TextBox comandos = Campo<TextBox>(cpes, "TB2");

		// Sin comandos no se añade; sin nombre se llama "NOMBRE" y va delante de la enfocada.
		Elegir(cpes, 1);
		Assert.Equal("Riego", nombre.Text);
		Assert.Equal("E2", comandos.Text);
		comandos.Text = "";
		Clic(cpes, "button2");
		Assert.Equal(3, Filas(cpes).Length);
		nombre.Text = "";
		comandos.Text = "E4";
		Clic(cpes, "button2");

		Elegir(cpes, 0);
		comandos.Text = "E1,E5";
		Clic(cpes, "button4");
		Elegir(cpes, 3);
		Clic(cpes, "button3");
		Clic(cpes, "button1");

		Assert.True(XConfig.RecargaEscenas);
		XConfig.Cargar();
		Assert.Equal(new string[] { "Luces,E1,E5", "NOMBRE,E4", "Riego,E2" }, XConfig.FConfig.LineaEscenas);

		// Una coma en los comandos vuelve entera al recargar.
		cpes.Cargar();
		Assert.Equal("E1,E5", Campo<ListView>(cpes, "listView1").Items[0].SubItems[1].Text);
	}
}
