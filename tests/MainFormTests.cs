/*
 * Drives the installation checker window from outside, through its named controls. The constructor
 * points three environment variables at empty folders under a random temp root and shows the form.
 * Each test then creates folders or registry keys, clicks Scan or a link, and checks every row
 * with AssertFound. Link clicks go through reflection, because LinkLabel has no public way to
 * raise them. Dispose deletes the temp root, the shared app data folder and the product registry
 * tree. It also deletes Wow6432Node, but only if a test created it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using _quabeDex;

// The tests share the machine's folders, registry and environment.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InstallUtil.Tests
{
	/// <summary>
	/// Drives the program's own window: the Windows variables point at a fresh temp folder, HKLM is
	/// Mono's registry and CommonApplicationData is /usr/share. Each row is its label, error image,
	/// good image and FAQ link.
	/// </summary>
	public class MainFormTests : IDisposable
	{
		static readonly string[] Install = { "InstallCheckLabel", "InstallErrImage", "InstallGoodImage", "InstallFaq" };
		static readonly string[] Registry = { "RegistryCheckLabel", "RegistryErrImage", "RegistryGoodImage", "RegistryFaq" };
		static readonly string[] Folder = { "MainFolderCheckLabel", "FolderErrImage", "FolderGoodImage", "FolderFAQ" };
		static readonly string[] Service = { "ServiceCheckLabel", "ServiceErrImage", "ServiceGoodImage", "ServiceFAQ" };
		static readonly string[] Assembly = { "AssemblyCheckLabel", "AssemblyErrorImage", "AssemblyGoodImage", "AssemblyFaq" };
		static readonly string[] AppData = { "AppDataCheckLabel", "AppDataErrImage", "AppDataGoodImage", "AppDataFAQs" };
		static readonly string[] Shortcut = { "ShortcutCheckLabel", "ShortcutErrImage", "ShortcutGoodImage", "ShortcutFAQs" };
		/// <summary>
		/// The FAQ test clicks the links in this order, and it expects one launch per row, so seven
		/// rows give seven lines.
		/// </summary>
		static readonly string[][] Rows = { Install, Registry, Folder, Service, Assembly, AppData, Shortcut };

		/// <summary>
		/// These are compared with Assert.Equal, so they must match the form's text character for
		/// character.
		/// </summary>
		const string CanInstall = "You can install BRIVOLIA Phone System on this computer.";
		const string RemoveFirst = "Please remove the highlighted item before installing BRIVOLIA Phone System";
		const string ProductKey = @"SOFTWARE\BRIVOLIA\PhoneSystem";
		const string Wow6432Node = @"SOFTWARE\Wow6432Node";

		/// <summary>
		/// A random folder name keeps each test instance's folders apart, and Dispose deletes the
		/// whole tree.
		/// </summary>
		readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		/// <summary>
		/// Unlike root, this is the machine's real shared folder, so Dispose deletes it only if it
		/// exists.
		/// </summary>
		readonly string appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BRIVOLIA");
		/// <summary>
		/// Field initializers run before the constructor body, so the form is created before the
		/// variables are redirected. The tests count on those values being read later, at scan
		/// time.
		/// </summary>
		readonly MainForm form = new MainForm();
		/// <summary>
		/// Only the test that first asserts the key is absent sets this, so Dispose never deletes a
		/// key that was already on the machine.
		/// </summary>
		bool madeWow6432Node;

		public MainFormTests()
		{
			// Each variable gets its own empty subfolder of root, so a first scan finds nothing.
			foreach (string name in new[] { "programfiles", "windir", "ALLUSERSPROFILE" })
			{
				Environment.SetEnvironmentVariable(name, Directory.CreateDirectory(Path.Combine(root, name)).FullName);
			}
			// On a hidden form, Visible reads false for every child and PerformClick does nothing,
			// so the form must be shown before any check.
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
			Directory.Delete(root, true);
			if (Directory.Exists(appData))
				Directory.Delete(appData, true);
			// Passing false means a missing product key raises no error, so tests that never
			// create it still clean up.
			Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\BRIVOLIA", false);
			if (madeWow6432Node)
				Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(Wow6432Node);
		}

		string ProductFolder
		{
			get { return Path.Combine(root, "programfiles", "BRIVOLIA PhoneSystem"); }
		}

		string ShortcutFolder
		{
			get { return Path.Combine(root, "ALLUSERSPROFILE", "Start Menu", "Programs", "BRIVOLIA Phone System"); }
		}

		Control Find(string name)
		{
			// Searches all nested controls. Single throws if the name is missing or used twice,
			// which fails the test.
			return form.Controls.Find(name, true).Single();
		}

		void Scan()
		{
			((Button)Find("ScanButton")).PerformClick();
		}

		void Click(string name)
		{
			LinkLabel link = (LinkLabel)Find(name);
			// OnLinkClicked is protected, so it is invoked by reflection with the first link, as a
			// user's click would.
			typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
		}

		/// <summary>Asserts that exactly the given rows show as found and all others as clean.</summary>
		void AssertFound(params string[][] found)
		{
			foreach (string[] row in Rows)
			{
				// Contains compares arrays by reference, so callers must pass the static row
				// arrays themselves, not equal copies.
				bool isFound = found.Contains(row);
				// A found row has a red label, a clean one black, and the label stays visible
				// either way.
				Assert.Equal(isFound ? System.Drawing.Color.Red : System.Drawing.Color.Black, Find(row[0]).ForeColor);
				Assert.True(Find(row[0]).Visible, row[0]);
				Assert.Equal(isFound, Find(row[1]).Visible);
				Assert.Equal(!isFound, Find(row[2]).Visible);
				Assert.Equal(isFound, Find(row[3]).Visible);
			}
		}

		[Fact]
		public void ScanShowsEachRowFromTheMachineAsItIsNow()
		{
			// Nothing is installed in the fresh environment, so every row is clean and installing
			// is allowed.
			Scan();
			AssertFound();
			Assert.Equal(CanInstall, Find("InstallMessageLabel").Text);

			// With Bin in the program folder and the product key present, three rows are found:
			// install, registry and folder.
			Directory.CreateDirectory(Path.Combine(ProductFolder, "Bin"));
			Microsoft.Win32.Registry.LocalMachine.CreateSubKey(ProductKey).Close();
			Scan();
			AssertFound(Install, Registry, Folder);
			Assert.Equal(RemoveFirst, Find("InstallMessageLabel").Text);
		}

		/// <summary>
		/// Each folder is found alone: a program folder without Bin is no product installation, and
		/// app data or shortcuts still let the message say that the product can be installed.
		/// </summary>
		void RemoveLinkDeletesTheFolderAndScansAgain(string folder, string[] row, string removeLink)
		{
			// Only this folder exists, so exactly its row should be found.
			Directory.CreateDirectory(folder);
			Scan();
			AssertFound(row);
			Assert.Equal(row == Folder ? RemoveFirst : CanInstall, Find("InstallMessageLabel").Text);
			Assert.True(Find(removeLink).Visible);

			// The click deletes the folder and rescans, so no Scan call is needed before the
			// checks.
			Click(removeLink);
			Assert.False(Directory.Exists(folder));
			AssertFound();
			Assert.False(Find(removeLink).Visible);
		}

		[Fact]
		public void RemoveFolderDeletesTheProgramFolder()
		{
			RemoveLinkDeletesTheFolderAndScansAgain(ProductFolder, Folder, "RemoveProgFolderLabel");
		}

		[Fact]
		public void RemoveFolderDeletesTheApplicationData()
		{
			RemoveLinkDeletesTheFolderAndScansAgain(appData, AppData, "RemoveAppDataLabel");
		}

		[Fact]
		public void RemoveShortcutDeletesTheShortcutFolder()
		{
			RemoveLinkDeletesTheFolderAndScansAgain(ShortcutFolder, Shortcut, "RemoveShortcutLabel");
		}

		[Fact]
		public void EveryReadFaqsLinkOpensTheSupportPage()
		{
			// Mono looks the address up as a program on PATH first, so a script there sees it.
			string bin = Path.Combine(root, "bin");
			string page = Path.Combine(bin, "http:", "www.vendor.example", "support", "installation-checker.html");
			string opened = Path.Combine(root, "opened");
			Directory.CreateDirectory(Path.GetDirectoryName(page));
			// Each launch appends the script's own path, given as $0, to the opened file.
			File.WriteAllText(page, "#!/bin/sh\necho \"$0\" >> '" + opened + "'\n");
			System.Diagnostics.Process.Start("chmod", "+x '" + page + "'").WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			// Putting bin first means this script is found ahead of any other program of that
			// name.
			Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
			try
			{
				foreach (string[] row in Rows)
					Click(row[3]);
			}
			finally
			{
				// Restoring PATH in finally keeps a failed click from leaving the altered PATH for
				// later tests.
				Environment.SetEnvironmentVariable("PATH", path);
			}

			// The launches run on their own, so this polls up to 100 times at 100 ms, about ten
			// seconds, until every row has written its line.
			for (int wait = 0; wait < 100 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < Rows.Length); wait++)
				Thread.Sleep(100);
			string[] lines = File.ReadAllLines(opened);
			Assert.Equal(Rows.Length, lines.Length);
			Assert.All(lines, line => Assert.EndsWith("www.vendor.example/support/installation-checker.html", line));
		}

		[Fact]
		public void CloseEndsTheProgram()
		{
			// Run on a thread of its own, so that a Close that does not end the loop fails.
			Thread program = new Thread(() =>
			{
				using (MainForm closing = new MainForm())
				{
					// Clicking Close once the form is shown must end Application.Run, which lets
					// the thread finish.
					closing.Shown += (sender, e) => ((Button)closing.Controls.Find("CloseButton", true).Single()).PerformClick();
					Application.Run(closing);
				}
			});
			// As a background thread, it cannot keep the test process alive if the loop never
			// ends.
			program.IsBackground = true;
			program.Start();
			// Join returns false if the thread is still running after ten seconds, and that fails
			// the test.
			Assert.True(program.Join(10000));
		}

		[Fact]
		public void AssemblyRowChecksGac64OnlyWhenWow6432NodeExists()
		{
			// The folders as the compiled check names them: the strings that AssemblyFiles loads.
			MethodInfo check = typeof(MainForm).GetMethod("AssemblyFiles", BindingFlags.Instance | BindingFlags.NonPublic);
			byte[] il = check.GetMethodBody().GetILAsByteArray();
			List<string> folders = new List<string>();
			for (int i = 0; i + 4 < il.Length; i++)
			{
				// ldstr, then a user string token (table 0x70)
				if (il[i] == 0x72 && il[i + 4] == 0x70)
					folders.Add(check.Module.ResolveString(BitConverter.ToInt32(il, i + 1)));
			}
			string windir = Path.Combine(root, "windir");
			// Single requires exactly one GAC_32 string and one GAC_64 string. Backslashes are
			// swapped for slashes so the path names a folder under the temp windir.
			string gac32 = windir + folders.Single(f => f.Contains(@"\GAC_32\")).Replace('\\', '/');
			string gac64 = windir + folders.Single(f => f.Contains(@"\GAC_64\")).Replace('\\', '/');
			// The key must be absent at the start, or Dispose would later delete a key the machine
			// already had.
			Assert.Null(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Wow6432Node));

			// Without Wow6432Node, the GAC_32 folder alone marks the assembly row as found.
			Directory.CreateDirectory(gac32);
			Scan();
			AssertFound(Assembly);

			// Once the key exists, the same GAC_32 folder no longer counts.
			Microsoft.Win32.Registry.LocalMachine.CreateSubKey(Wow6432Node).Close();
			madeWow6432Node = true;
			Scan();
			AssertFound();

			// With GAC_64 present and GAC_32 gone, the row is found again.
			Directory.CreateDirectory(gac64);
			Directory.Delete(gac32);
			Scan();
			AssertFound(Assembly);
		}

		[Fact]
		public void UnsetAllUsersProfileCountsAsShortcutsFound()
		{
			// Null removes the variable from this process, and the next test's constructor sets it
			// again.
			Environment.SetEnvironmentVariable("ALLUSERSPROFILE", null);
			Scan();
			AssertFound(Shortcut);
		}
	}
}
