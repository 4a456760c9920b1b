/*
 * Runs the built Actividad1D and ConsoleApplication1 programs as separate dotnet processes inside
 * a fresh temporary folder, then checks their standard output and the CLIENTES.TXT left there.
 * Actividad1D should write three records, each closed by a <FIN> line, and ConsoleApplication1
 * should print that file back line by line. Other cases lock the file, leave it absent, or put a
 * directory in its place.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ProgramsTests
{
	/// <summary>
	/// The trailing empty string stands for a final blank line in the file; joined with \n plus one
	/// more \n, the reader's expected output ends in two newlines.
	/// </summary>
	static readonly string[] Records =
	{
		"Juan Martínez", "Calle del Pez, 5", "Madrid", "<FIN>",
		"Comercial Martínez", "Calle de la Cuesta, 10", "Sevilla", "<FIN>",
		"José Sánchez", "Calle Mayor, 7", "Salamanca", "<FIN>",
		"",
	};

	const string ReaderHeading = "Ejemplo de lectura de un archivo secuencial\r\n\n";

	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own folder and
	/// CLIENTES.TXT.
	/// </summary>
	readonly string folder = Directory.CreateTempSubdirectory().FullName;

	string Run(string program)
	{
		var start = new ProcessStartInfo("dotnet", [Path.Combine(AppContext.BaseDirectory, program + ".dll")])
		{
			WorkingDirectory = folder,
			RedirectStandardOutput = true,
		};
		using var process = Process.Start(start);
		// Reading all output before WaitForExit stops a child that fills the pipe buffer from
		// blocking forever.
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		return output;
	}

	[Fact]
	public void Actividad1D_writes_the_three_records()
	{
		Assert.Equal("Ejemplo de escritura de 3 registros en un archivo secuencial\n3 registros grabados.\n", Run("Actividad1D"));
		Assert.Equal(Records, File.ReadAllLines(Path.Combine(folder, "CLIENTES.TXT")));
	}

	[Fact]
	public void Actividad1D_reports_a_file_it_cannot_open()
	{
		// FileShare.None holds the file locked for the whole run, so Actividad1D's open must fail
		// and it should report the IOException.
		using var held = new FileStream(Path.Combine(folder, "CLIENTES.TXT"), FileMode.Create, FileAccess.Write, FileShare.None);
		string output = Run("Actividad1D");
		Assert.Contains("Error: System.IO.IOException", output);
		Assert.DoesNotContain("3 registros grabados.", output);
	}

	[Fact]
	public void ConsoleApplication1_prints_the_file_Actividad1D_wrote()
	{
		Run("Actividad1D");
		Assert.Equal(ReaderHeading + string.Join("\n", Records) + "\n", Run("ConsoleApplication1"));
	}

	[Fact]
	public void ConsoleApplication1_without_the_file_prints_only_its_heading()
	{
		Assert.Equal(ReaderHeading, Run("ConsoleApplication1"));
	}

	[Fact]
	public void ConsoleApplication1_prints_why_the_file_cannot_be_read()
	{
		// A directory named CLIENTES.TXT exists but cannot be opened as a file, so the error
		// printed should name that path.
		Directory.CreateDirectory(Path.Combine(folder, "CLIENTES.TXT"));
		string output = Run("ConsoleApplication1");
		Assert.StartsWith(ReaderHeading, output);
		Assert.Contains("CLIENTES.TXT", output);
	}
}
