using System.Windows.Forms;
using Conecta3VNET;
using Xunit;

public class EquiposTests : Prueba
{
	[Fact]
	public void EditarYGrabarEquipos()
	{
		Config("600111222", 'S', new string[] { "Caldera,C", "Bomba,R", "Riego,I", "Lampara,X,C12" }, new string[0]);
		Principal p = Abrir();
		p.Menu.MenuItems[2].PerformClick();
		CPEQ cpeq = Campo<CPEQ>(p, "cpeq");
		Assert.Equal(new string[] { "Caldera,CAL", "Bomba,R2", "Riego,R3", "Lampara,C12" }, Filas(cpeq));

		// Al elegir una fila X10 se rellenan Nombre, Tipo, C y D.
		Elegir(cpeq, 3);
		Assert.Equal("Lampara", Campo<TextBox>(cpeq, "TB1").Text);
		Assert.Equal("X10", Campo<ComboBox>(cpeq, "CB0").Text);
		Assert.Equal("C", Campo<ComboBox>(cpeq, "CB2").Text);
		Assert.Equal("12", Campo<ComboBox>(cpeq, "CB1").Text);

		// + inserta delante de la fila enfocada.
		Campo<TextBox>(cpeq, "TB1").Text = "Foco";
		// CB0 stays at X10 from the previous selection, so these indexes produce the address A3,
		// as the saved "Foco,X,A3" shows.
		Campo<ComboBox>(cpeq, "CB2").SelectedIndex = 0;
		Campo<ComboBox>(cpeq, "CB1").SelectedIndex = 2;
		Clic(cpeq, "button2");
		// M sobrescribe la fila enfocada; - quita la enfocada.
		Elegir(cpeq, 0);
		Campo<TextBox>(cpeq, "TB1").Text = "Horno";
		Clic(cpeq, "button4");
		Elegir(cpeq, 1);
		Clic(cpeq, "button3");
		Clic(cpeq, "button1");

		Assert.True(XConfig.RecargaEquipos);
		XConfig.Cargar();
		// Trace: Foco was inserted at index 3, before Lampara. M renamed Caldera to Horno and kept
		// type C. Then - removed Bomba, leaving four rows.
		Assert.Equal(new string[] { "Horno,C", "Riego,I", "Foco,X,A3", "Lampara,X,C12" }, XConfig.FConfig.LineaEquipos);
		// A fresh panel loaded from the saved settings must show the same display codes.
		CPEQ nuevo = new CPEQ();
		nuevo.Cargar();
		Assert.Equal(new string[] { "Horno,CAL", "Riego,R3", "Foco,A3", "Lampara,C12" }, Filas(nuevo));
	}

	[Fact]
	public void SinFilaEnfocadaSeAnadeYQuitaAlFinal()
	{
		Config("600111222", 'S', new string[0], new string[0]);
		Principal p = Abrir();
		p.Menu.MenuItems[2].PerformClick();
		CPEQ cpeq = Campo<CPEQ>(p, "cpeq");
		Campo<TextBox>(cpeq, "TB1").Text = "Caldera";
		// With no row focused, M changes nothing and + appends at the end. CB0 index 1 gives type
		// R, shown as R2, and - removes the last row.
		Clic(cpeq, "button4");
		Assert.Empty(Filas(cpeq));

		Clic(cpeq, "button2");
		Campo<TextBox>(cpeq, "TB1").Text = "Bomba";
		Campo<ComboBox>(cpeq, "CB0").SelectedIndex = 1;
		Clic(cpeq, "button2");
		Assert.Equal(new string[] { "Caldera,CAL", "Bomba,R2" }, Filas(cpeq));

		Clic(cpeq, "button3");
		Assert.Equal(new string[] { "Caldera,CAL" }, Filas(cpeq));
	}
}
