/*
 * Drives the main window frmInfoBoxWebClient through its public methods, with no user, after
 * Testumgebung.HinterDerPruefung has filled in the configuration values and called KonfigStart. A
 * shared set of LDT lines is written to temporary folders and loaded. The tests then read the
 * resulting tree, quick-search grid, archive list and text boxes by control name. The settings and
 * proxy tests write the configuration files in the program folder and reset them before and after,
 * so they rely on the assembly-wide serial test order. Stored values are read back with
 * ConfigFileEditor, apart from the window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BRANELOR.infoBox.Klassen;
using BRANELOR.infoBox.Tools;
using BRANELOR.infoBox.WebClient;
using Xunit;

namespace infoBoxWebClient.Tests
{
    /// <summary>
    /// Viewer, Suche, Archiv, Einstellungen und Proxy des Hauptfensters, hinter der Prüfung der Konfiguration.
    /// </summary>
    public class FensterTests
    {
        /// <summary>
        /// Builds one LDT line from a three-digit length, the four-digit identifier and the
        /// content. The length counts the three length digits, the four identifier digits, the
        /// content and two more characters. For "8000" and "8220" it is 3 + 4 + 4 + 2 = 13, which
        /// gives "01380008220". A length above 999 yields more than three digits.
        /// </summary>
        private static string Zeile(string kennung, string inhalt)
        {
            return (3 + 4 + inhalt.Length + 2).ToString("000") + kennung + inhalt;
        }

        /// <summary>
        /// One header record 8220, two report records 8202 and a closing record 8221, so the tests
        /// expect four top-level nodes. The first report contains a line with identifier 1234,
        /// which must not appear in the tree. Each report has one 8410 line followed by its 8411
        /// and 8420 lines.
        /// </summary>
        private static readonly string[] Befund =
        {
            Zeile("8000", "8220"), Zeile("0203", "Labor Test"),
            Zeile("8000", "8202"), Zeile("8310", "A2026001"), Zeile("8311", "L0815"), Zeile("8401", "E"),
            Zeile("3101", "Mustermann"), Zeile("3102", "Erika"), Zeile("1234", "UNBEKANNT"),
            Zeile("8410", "HB"), Zeile("8411", "Hämoglobin"), Zeile("8420", "13.5"),
            Zeile("8000", "8202"), Zeile("8310", "A2026002"), Zeile("8311", "L0816"), Zeile("8401", "T"),
            Zeile("3101", "Muster"), Zeile("3102", "Max"),
            Zeile("8410", "LEUKO"), Zeile("8411", "Leukozyten"), Zeile("8420", "6.2"),
            Zeile("8000", "8221"),
            // eine Leerzeile am Ende der Datei
            "",
        };

        /// <summary>
        /// Finds a control by name anywhere beneath form, including nested containers. Single
        /// throws when the name is missing or occurs more than once, so a renamed control fails the
        /// test here.
        /// </summary>
        private static T Element<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// The record tree must be the only TreeView placed directly on the tab page tabBefund.
        /// </summary>
        private static TreeView Baum(Control form)
        {
            return Element<TabPage>(form, "tabBefund").Controls.OfType<TreeView>().Single();
        }

        /// <summary>
        /// Flattens the tree depth-first, each node before its children, so assertions can inspect
        /// nodes at any depth.
        /// </summary>
        private static IEnumerable<TreeNode> Alle(TreeNodeCollection knoten)
        {
            return knoten.Cast<TreeNode>().SelectMany(k => new[] { k }.Concat(Alle(k.Nodes)));
        }

        private static string BefundSchreiben(string ordner, string name)
        {
            string pfad = Path.Combine(ordner, name);
            // Encoding.Default decides how the umlaut in "Hämoglobin" is written. WriteAllLines
            // ends every entry with a line break, so the trailing empty entry leaves an empty last
            // line.
            File.WriteAllLines(pfad, Befund, Encoding.Default);
            return pfad;
        }

        [Fact]
        public void LDT_Datei_erscheint_als_Baum_und_Schnellsuche_ohne_Zeilen_unbekannter_Kennung()
        {
            // The second and third constructor arguments are the start and stop switches, which
            // ServerJobTests sets to trigger a fetch and close the window.
            frmInfoBoxWebClient form = Testumgebung.HinterDerPruefung(new frmInfoBoxWebClient(true, false, false));
            // The asserts below expect the file name without extension in txtName and the sender
            // part in txtEinsender: X01LAB41 gives LAB41.
            form.DateiLaden(BefundSchreiben(Testumgebung.NeuerOrdner(), "X01LAB41.ldt"));

            TreeView baum = Baum(form);
            Assert.Equal(4, baum.Nodes.Count);
            Assert.Equal("8000 Satzart   :   8220 (L-Datenpaket-Header)", baum.Nodes[0].Text);
            Assert.Equal("8000 Satzart   :   8202 (LG-Bericht)", baum.Nodes[1].Text);
            // The last child of the first report must have two children, matching the two lines
            // that follow its 8410 line in Befund.
            Assert.Equal(2, baum.Nodes[1].Nodes.Cast<TreeNode>().Last().Nodes.Count);
            // The line with identifier 1234 must be absent at every depth of the tree.
            Assert.DoesNotContain(Alle(baum.Nodes), k => k.Text.Contains("UNBEKANNT"));
            Assert.Equal("LAB41", Element<TextBox>(form, "txtEinsender").Text);
            Assert.Equal("X01LAB41", Element<TextBox>(form, "txtName").Text);

            DataGridView schnell = Element<DataGridView>(form, "dgvSchnellsuche");
            Assert.Equal(2, schnell.Rows.Count);
            Assert.Equal(new object[] { 0, "2", "L0815", "A2026001", "Mustermann", "Erika", "E" }, schnell.Rows[0].Cells.Cast<DataGridViewCell>().Select(z => z.Value));
            Assert.Equal("A2026002", schnell.Rows[1].Cells[3].Value);
        }

        [Fact]
        public void Suche_waehlt_den_passenden_Knoten_auch_aus_der_Schnellsuche()
        {
            frmInfoBoxWebClient form = Testumgebung.HinterDerPruefung(new frmInfoBoxWebClient(true, false, false));
            form.DateiLaden(BefundSchreiben(Testumgebung.NeuerOrdner(), "X01LAB41.ldt"));
            TreeView baum = Baum(form);

            // Only the 8411 line of the second report contains this term, so the selection must
            // land there.
            form.Suchen("Leukozyten");
            Assert.Contains("Leukozyten", baum.SelectedNode.Text);

            // Quick-search row 1 belongs to the second report. The selected node is therefore a
            // line of that report, and its parent is root node 2, not the header at 0 or the first
            // report at 1.
            form.SchnellsucheGewaehlt(1);
            Assert.Contains("A2026002", baum.SelectedNode.Text);
            Assert.Same(baum.Nodes[2], baum.SelectedNode.Parent);
        }

        [Fact]
        public void Archivliste_zeigt_Einsender_und_Datum_aus_dem_Namen_und_laedt_die_gewaehlte_Datei()
        {
            // The archive folder gets four files with different naming patterns, and the target
            // folder gets a single waiting file.
            string archiv = Testumgebung.NeuerOrdner();
            string ziel = Testumgebung.NeuerOrdner();
            BefundSchreiben(archiv, "20261201093000.001.LAB41.ldt");
            BefundSchreiben(archiv, "X01LAB42.ldt");
            BefundSchreiben(archiv, "MCSE.20040414102027.002.TP4103.ldt");
            BefundSchreiben(archiv, "04001-LAB43-093000.001.ldt");
            BefundSchreiben(ziel, "wartet.ldt");
            // The string array holds command-line values in this order: user, password, target
            // folder, bit rate, archive folder, archive days, file name. Only target and archive
            // are set here.
            frmInfoBoxWebClient form = Testumgebung.HinterDerPruefung(new frmInfoBoxWebClient(true, false, false, new[] { "", "", ziel, "", archiv, "", "" }));

            DataGridView liste = Element<DataGridView>(form, "dgvArchiv");
            Assert.Equal(4, liste.Rows.Count);
            DataGridViewRow zeile = liste.Rows.Cast<DataGridViewRow>().Single(z => (string)z.Cells[1].Value == "LAB41");
            // "20261201093000" is read as year, month, day, hour, minute and second, which gives 1
            // December 2026 at 09:30:00.
            Assert.Equal(new DateTime(2026, 12, 1, 9, 30, 0), zeile.Cells[2].Value);
            Assert.Contains(liste.Rows.Cast<DataGridViewRow>(), z => (string)z.Cells[1].Value == "LAB42");
            // With a prefix before the timestamp, the date comes from the second dot-separated
            // part: "20040414102027" becomes 14 April 2004, 10:20:27.
            Assert.Equal(new DateTime(2004, 4, 14, 10, 20, 27), liste.Rows.Cast<DataGridViewRow>().Single(z => (string)z.Cells[1].Value == "TP4103").Cells[2].Value);
            // Tag 1 des Jahres aus den bis zu drei Ziffern vor dem ersten "-"
            Assert.Equal(new DateTime(DateTime.Now.Year, 1, 1, 9, 30, 0), liste.Rows.Cast<DataGridViewRow>().Single(z => (string)z.Cells[1].Value == "LAB43").Cells[2].Value);
            // cmbZiel lists the files waiting in the target folder, not those in the archive.
            Assert.Equal(new[] { "wartet.ldt" }, Element<ComboBox>(form, "cmbZiel").Items.Cast<string>());

            // Choosing a row loads that archive file into the viewer and shows its name without
            // extension.
            form.ArchivGewaehlt(zeile.Index);
            Assert.Equal("20261201093000.001.LAB41", Element<TextBox>(form, "txtName").Text);
            Assert.Equal(4, Baum(form).Nodes.Count);
        }

        [Fact]
        public void Gespeicherte_Einstellungen_kommen_aus_user_config_zurueck()
        {
            // With user.config deleted and the shipped exe config restored, KonfigLoad finds no
            // valid signature and returns false. HinterDerPruefung then supplies the values it
            // would have read.
            Testumgebung.KonfigurationZuruecksetzen();
            frmInfoBoxWebClient form = new frmInfoBoxWebClient(true, false, false);
            Assert.False(form.mKonf.KonfigLoad());
            Testumgebung.HinterDerPruefung(form);
            Element<TextBox>(form, "txtUser").Text = "12345";
            // The password contains a space and an umlaut, so the UTF-8 conversion and the
            // encryption must both preserve them.
            Element<TextBox>(form, "txtPSW").Text = "Gehäim 7";
            Element<TextBox>(form, "txtArchivDauer").Text = "14";
            Element<TextBox>(form, "txtDateiName").Text = "labor.dat";
            // The log path is stored with its trailing backslash and must come back unchanged.
            string log = Testumgebung.NeuerOrdner() + "\\";
            Element<TextBox>(form, "txtPfadLog").Text = log;
            Element<TextBox>(form, "txtServer").Text = "http://localhost:9999";
            Element<ComboBox>(form, "cmbBitRate").SelectedItem = "2048";
            Element<ComboBox>(form, "cmbFontSize").SelectedItem = "10";
            Element<ComboBox>(form, "cmbFormatNr").SelectedItem = "2";
            foreach (string name in new[] { "chkCompress", "chkShowSatzlaenge", "chkShowCode", "chkBold" })
                Element<CheckBox>(form, name).Checked = true;
            // The reads below go through ConfigFileEditor rather than KonfigLoad, which would stop
            // at the signature check.
            form.EinstellungenSpeichern();

            // so, wie KonfigLoad sie hinter der Signaturprüfung liest
            ConfigFileEditor cfe = new ConfigFileEditor(Testumgebung.Log(), Testumgebung.UserConfig, Testumgebung.ExeConfig);
            // Assigning the *Text properties makes infoBoxClientKonf parse the stored strings. The
            // assert can then compare typed values: bit rate, font size and format number as
            // integers, and the check boxes as booleans.
            infoBoxClientKonf gelesen = new infoBoxClientKonf(Testumgebung.Log());
            gelesen.User = cfe.KonfigValueGet("USER", "Wert");
            gelesen.ArchivDauer = cfe.KonfigValueGet("ArchivDauer", "Wert");
            gelesen.DateiName = cfe.KonfigValueGet("DateiName", "Wert");
            gelesen.PfadLog = cfe.KonfigValueGet("LogPfad", "Wert");
            gelesen.BitRateText = cfe.KonfigValueGet("BITRATE", "Wert");
            gelesen.FontSizeText = cfe.KonfigValueGet("FontSize", "Wert");
            gelesen.FormatNrText = cfe.KonfigValueGet("FormatNr", "Wert");
            gelesen.CompressText = cfe.KonfigValueGet("COMPRESS", "Wert");
            gelesen.ShowSatzlaengeText = cfe.KonfigValueGet("ShowSatzlaenge", "Wert");
            gelesen.ShowCodeText = cfe.KonfigValueGet("ShowCode", "Wert");
            gelesen.BoldText = cfe.KonfigValueGet("Bold", "Wert");
            gelesen.IpLabor = cfe.IpKonfigValueGet("ServiceHTTP", "address");
            Assert.Equal(new object[] { "12345", "14", "labor.dat", log, 2048, 10, 2, true, true, true, true, "http://localhost:9999" },
                new object[] { gelesen.User, gelesen.ArchivDauer, gelesen.DateiName, gelesen.PfadLog, gelesen.BitRate, gelesen.FontSize, gelesen.FormatNr, gelesen.Compress, gelesen.ShowSatzlaenge, gelesen.ShowCode, gelesen.Bold, gelesen.IpLaborShort });

            // The password is stored encrypted. The stored string is converted back from UTF-8,
            // then decrypted with the private key held in the constant mKey, which is read by
            // reflection because it is not public.
            string psw = new BRANELORConvert().UTF8_UTF16(cfe.KonfigValueGet("PSW", "Wert"));
            infoBoxKrypt schluessel = new infoBoxKrypt(512);
            schluessel.PrivateKey = (string)typeof(infoBoxClientKonf).GetField("mKey", BindingFlags.NonPublic | BindingFlags.Static).GetRawConstantValue();
            schluessel.DeEncrypt(ref psw, true);
            Assert.Equal("Gehäim 7", psw);
            // Resets again so the next test does not inherit these saved settings.
            Testumgebung.KonfigurationZuruecksetzen();
        }

        [Fact]
        public void Proxy_Einstellungen_stehen_in_beiden_Konfigurationen_und_eine_leere_Adresse_entfernt_das_Attribut()
        {
            Testumgebung.KonfigurationZuruecksetzen();
            frmInfoBoxWebClient form = new frmInfoBoxWebClient(true, false, false);
            Assert.False(form.mKonf.KonfigLoad());
            Testumgebung.HinterDerPruefung(form);

            // Saves proxy address, security mode and credential type; the fourth argument is false
            // in both calls.
            form.KonfigSave("http://localhost:3128", "TransportCredentialOnly", "Basic", false);
            foreach (string datei in new[] { Testumgebung.UserConfig, Testumgebung.ExeConfig })
            {
                // Each file is read on its own, so user.config and the exe config must both
                // contain the proxy values.
                ConfigFileEditor cfe = new ConfigFileEditor(Testumgebung.Log(), datei, Testumgebung.ExeConfig);
                Assert.Equal("http://localhost:3128", cfe.ProxyKonfigValueGet("ServiceHTTP", "proxyAddress", ""));
                Assert.Equal("TransportCredentialOnly", cfe.ProxyKonfigValueOptionsGet("mode", "/security", form.getModeList()));
                Assert.Equal("Basic", cfe.ProxyKonfigValueOptionsGet("proxyCredentialType", "/security/transport", form.getTypeList()));
            }
            // ProxySetting takes its initial field values from the form, so the dialog must show
            // what was just saved.
            using (ProxySetting dialog = new ProxySetting(form))
            {
                Assert.Equal("http://localhost:3128", Element<TextBox>(dialog, "textBoxProxyAdress").Text);
                Assert.Equal("Basic", Element<ComboBox>(dialog, "comboBoxType").SelectedItem);
            }

            // After saving an empty address, the read in both files falls back to its default "".
            form.KonfigSave("", "None", "None", false);
            foreach (string datei in new[] { Testumgebung.UserConfig, Testumgebung.ExeConfig })
                Assert.Equal("", new ConfigFileEditor(Testumgebung.Log(), datei, Testumgebung.ExeConfig).ProxyKonfigValueGet("ServiceHTTP", "proxyAddress", ""));
            // Restores the shipped configuration for the tests that follow.
            Testumgebung.KonfigurationZuruecksetzen();
        }
    }
}
