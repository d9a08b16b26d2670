using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Conecta3VNET;
using Xunit;

// Las pruebas comparten XConfig.FConfig y la carpeta actual: una cada vez.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base de las pruebas: cada una trabaja en una carpeta nueva, donde quedan Config1.txt y
/// sms-outbox.txt.
/// </summary>
public abstract class Prueba : IDisposable
{
	/// <summary>
	/// Títulos de las ventanas contestadas por Contestar, en orden.
	/// </summary>
	protected List<string> Ventanas = new List<string>();
	private Timer timer1 = new Timer();
	private Principal principal;

	protected Prueba()
	{
		Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		XConfig.RecargaEscenas = false;
	}

	public void Dispose()
	{
		timer1.Stop();
		if (principal != null)
			principal.Dispose();
	}

	/// <summary>
	/// Graba Config1.txt con estos valores y los demás por defecto.
	/// </summary>
	protected static void Config(string tlf, char v, string[] equipos, string[] escenas)
	{
		XConfig.FConfig = new FMemo();
		XConfig.FConfig.ResetValores();
		XConfig.FConfig.TLF_Eq = tlf;
		XConfig.FConfig.PWD_Eq = "1234";
		XConfig.FConfig.SendV = v;
		XConfig.FConfig.LineaEquipos = equipos;
		XConfig.FConfig.LineaEscenas = escenas;
		XConfig.Salvar();
	}

	/// <summary>
	/// Arranca como Main y muestra la ventana, sin entrar en el bucle de mensajes.
	/// </summary>
	protected Principal Abrir()
	{
		XConfig.Cargar();
		principal = new Principal();
		principal.Show();
		return principal;
	}

	protected static T Campo<T>(object o, string nombre)
	{
		return (T)o.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
	}

	protected static void Clic(object o, string boton)
	{
		Campo<Button>(o, boton).PerformClick();
	}

	/// <summary>
	/// Textos de la lista, una fila por elemento y las columnas separadas por comas.
	/// </summary>
	protected static string[] Filas(object o)
	{
		ListView lista = Campo<ListView>(o, "listView1");
		string[] filas = new string[lista.Items.Count];
		for (int i = 0; i < filas.Length; i++)
		{
			filas[i] = lista.Items[i].Text;
			for (int j = 1; j < lista.Items[i].SubItems.Count; j++)
				filas[i] += "," + lista.Items[i].SubItems[j].Text;
		}
		return filas;
	}

	/// <summary>
	/// Deja elegida sólo la fila i, enfocada, como al tocarla.
	/// </summary>
	protected static void Elegir(object o, int i)
	{
		ListView lista = Campo<ListView>(o, "listView1");
		lista.SelectedItems.Clear();
		lista.Items[i].Focused = true;
		lista.Items[i].Selected = true;
	}

	protected static string[] Enviados()
	{
		return File.Exists("sms-outbox.txt") ? File.ReadAllLines("sms-outbox.txt") : new string[0];
	}

	/// <summary>
	/// Contesta, por orden, las ventanas que se vayan abriendo (la última abierta cada vez).
	/// </summary>
	protected void Contestar(params Action<Form>[] acciones)
	{
		Form ultima = null;
		int n = 0;
		timer1.Stop();
		timer1 = new Timer();
		timer1.Interval = 50;
		timer1.Tick += delegate
		{
			Form abierta = null;
			foreach (Form f in Application.OpenForms)
				abierta = f;
			if (abierta == null || abierta == ultima || n == acciones.Length)
				return;
			ultima = abierta;
			Ventanas.Add(abierta.Text);
			acciones[n++](abierta);
		};
		timer1.Start();
	}

	protected static Action<Form> Responder(DialogResult r)
	{
		return delegate(Form f) { f.DialogResult = r; };
	}
}
