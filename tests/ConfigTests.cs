/*
 * Each test runs in the fresh temporary folder that Prueba creates, so Config1.txt starts absent.
 * These tests check that XConfig.Salvar and XConfig.Cargar round-trip the settings, that a missing
 * or truncated file falls back to defaults, and that X2Ams converts addresses.
 */
using System.IO;
using Conecta3VNET;
using Xunit;

public class ConfigTests : Prueba
{
	[Fact]
	public void LoGrabadoSeLeeEntero()
	{
		// Config always stores the password "1234", which the assertion on PWD_Eq depends on.
		Config("600111222", 'S', new string[] { "Lampara,X,C12" }, new string[] { "Luces,E1", "Riego,E2" });
		XConfig.FConfig.EVX_T = "ultima";
		XConfig.FConfig.nIden = 7;
		XConfig.Salvar();

		XConfig.Cargar();

		Assert.Equal("600111222", XConfig.FConfig.TLF_Eq);
		Assert.Equal("1234", XConfig.FConfig.PWD_Eq);
		Assert.Equal('S', XConfig.FConfig.SendV);
		Assert.Equal(new string[] { "Lampara,X,C12" }, XConfig.FConfig.LineaEquipos);
		Assert.Equal(new string[] { "Luces,E1", "Riego,E2" }, XConfig.FConfig.LineaEscenas);
		Assert.Equal(7, XConfig.FConfig.nIden);
		Assert.Equal("ultima", XConfig.FConfig.EVX_T);
	}

	[Fact]
	public void FicheroAusenteOCortoVuelveAlDefecto()
	{
		XConfig.Cargar();
		Assert.Equal("", XConfig.FConfig.TLF_Eq);
		// With no file present, Cargar is expected to keep the defaults and write a complete
		// 28-line file.
		Assert.Equal(28, File.ReadAllLines("Config1.txt").Length);

		// Five lines are too few for the expected layout, so Cargar is expected to reset
		// everything and rewrite all 28 lines, the first being the empty phone.
		File.WriteAllLines("Config1.txt", new string[] { "600111222", "1234", "S", "1", "Caldera,C" });
		XConfig.Cargar();

		Assert.Equal("", XConfig.FConfig.TLF_Eq);
		Assert.Equal('N', XConfig.FConfig.SendV);
		Assert.Empty(XConfig.FConfig.LineaEquipos);
		Assert.Equal(28, File.ReadAllLines("Config1.txt").Length);
		Assert.Equal("", File.ReadAllLines("Config1.txt")[0]);
	}

	[Fact]
	public void X2AmsConvierteDirecciones()
	{
		Assert.Equal("xa3a", XConfig.X2Ams("A3", true));
		Assert.Equal("xa3n", XConfig.X2Ams("A3", false));
		Assert.Equal("b3", XConfig.X2Ams("B2"));
	}
}
