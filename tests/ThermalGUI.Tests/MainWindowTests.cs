/*
 * Drives the main window against the camera process on /dev/ttyUSB0. Each test starts a Camera and
 * opens a Gui whose constructor waits for the connection. It then acts on named controls through
 * the window's UI thread and waits for the camera's log to show the expected line. Camera.Mark is
 * read just before each action, so WaitFor only matches lines logged after it, and a frame sent at
 * startup or by an earlier step cannot satisfy a later check. Settings are packed as
 * "control:expected text" or "control:value" strings and split on the colon.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ThermalGUI.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Setting Checked through Gui.Do runs it, and any CheckedChanged handler it fires, on the
        /// form's UI thread, and returns only once they have finished.
        /// </summary>
        private static void Check(Gui gui, string name)
        {
            gui.Do(() => Gui.Field<RadioButton>(gui.Form, name).Checked = true);
        }

        private static bool IsChecked(Gui gui, string name)
        {
            return Gui.Field<RadioButton>(gui.Form, name).Checked;
        }

        /// <summary>
        /// Each row names the module the camera reports and two settings. The first session sets
        /// them, and the second window, opened against the same running camera, is expected to come
        /// up with both buttons checked.
        /// </summary>
        [Theory]
        [InlineData(41, "ZoomX4:# zoom 4", "Reticle_3:# reticle type 2")]
        [InlineData(39, "ZoomX2:# zoom 2", "IsotermRadioButton:# palette 4")]
        public void StartConnectsAndReadsBackWhatTheCameraHolds(int module, string zoom, string other)
        {
            using (var camera = new Camera(module))
            {
                using (var gui = new Gui())
                {
                    // These labels can be asserted at once because the Gui constructor has already
                    // waited for both to be filled.
                    Assert.Equal("/dev/ttyUSB0: 57600,8,N,1", Gui.Field<ToolStripStatusLabel>(gui.Form, "stsStaT").Text);
                    Assert.Equal("Device type: " + module, Gui.Field<ToolStripStatusLabel>(gui.Form, "DeviceTypeToolStrip").Text);
                    // Polled, because the Gui constructor does not wait for this label.
                    Gui.Until(() => Gui.Field<ToolStripStatusLabel>(gui.Form, "BridgeToolStrip").Text == "Not bridged");
                    foreach (var setting in new[] { zoom, other })
                    {
                        int mark = camera.Mark;
                        Check(gui, setting.Split(':')[0]);
                        camera.WaitFor(setting.Split(':')[1], mark);
                    }
                }
                using (var gui = new Gui())
                {
                    // Polled rather than asserted, since the buttons may be checked after the
                    // constructor has returned.
                    Gui.Until(() => IsChecked(gui, zoom.Split(':')[0]) && IsChecked(gui, other.Split(':')[0]));
                }
            }
        }

        [Fact]
        public void ConnectionDialogConnectsToTheChosenPortOnly()
        {
            using (var camera = new Camera(41))
            using (var gui = new Gui())
            {
                gui.Click("connectionToolStripMenuItem");
                var ports = gui.Open<SerialPorts>();
                var ok = ports.Controls.Find("OKButton", true).OfType<Button>().Single();
                // With nothing chosen, OK must leave the dialog open and nameCom null.
                gui.Do(() => ok.PerformClick());
                Assert.Contains(ports, gui.OpenForms());
                Assert.Null(gui.Form.nameCom);

                // The mark is taken after startup, so the frame awaited below must come from this
                // new connection rather than the one the Gui constructor waited for.
                int mark = camera.Mark;
                gui.Do(() =>
                {
                    // Choosing the port and clicking OK in one Invoke keeps any other UI message
                    // from running between them.
                    ports.comboBox1.SelectedItem = "/dev/ttyUSB0";
                    ok.PerformClick();
                });
                Assert.DoesNotContain(ports, gui.OpenForms());
                Assert.Equal("/dev/ttyUSB0", gui.Form.nameCom);
                camera.WaitFor("> E6 05 02 00 E1", mark);
                Assert.Equal("/dev/ttyUSB0: 57600,8,N,1", Gui.Field<ToolStripStatusLabel>(gui.Form, "stsStaT").Text);
            }
        }

        [Fact]
        public void ZoomButtonsSetTheCameraZoom()
        {
            using (var camera = new Camera(41))
            using (var gui = new Gui())
            {
                foreach (var zoom in new[] { "ZoomX2:2", "ZoomX4:4", "ZoomX1:1" })
                {
                    int mark = camera.Mark;
                    Check(gui, zoom.Split(':')[0]);
                    camera.WaitFor("# zoom " + zoom.Split(':')[1], mark);
                }
            }
        }

        [Fact]
        public void PaletteButtonsSetTheCameraPalette()
        {
            using (var camera = new Camera(41))
            using (var gui = new Gui())
            {
                // Each entry pairs a radio button with the palette number the camera must log; for
                // example, IronbowRadioButton must produce "# palette 2".
                foreach (var palette in new[] { "BlackHot:1", "IronbowRadioButton:2", "RainbowRadioButton:3", "IsotermRadioButton:4", "RedHotRadioButton:5", "WhiteHot:0" })
                {
                    int mark = camera.Mark;
                    Check(gui, palette.Split(':')[0]);
                    camera.WaitFor("# palette " + palette.Split(':')[1], mark);
                }
                // Mark 0 searches the whole session's log, so the polarity line counts whenever it
                // was logged, before or during the loop.
                camera.WaitFor("# polarity black", 0);
            }
        }

        [Fact]
        public void ReticleButtonsSetTheCameraReticleType()
        {
            using (var camera = new Camera(41))
            using (var gui = new Gui())
            {
                // Cross is expected to log reticle type 255, while Reticle_1 to Reticle_4 log 0 to
                // 3.
                foreach (var reticle in new[] { "Reticle_2:1", "Reticle_3:2", "Reticle_4:3", "Cross:255", "Reticle_1:0" })
                {
                    int mark = camera.Mark;
                    Check(gui, reticle.Split(':')[0]);
                    camera.WaitFor("# reticle type " + reticle.Split(':')[1], mark);
                }
            }
        }

        [Fact]
        public void NucButtonSendsNuc()
        {
            using (var camera = new Camera(41))
            using (var gui = new Gui())
            {
                int mark = camera.Mark;
                gui.Do(() => Gui.Field<Button>(gui.Form, "NUC").PerformClick());
                // WaitFor matches a prefix, so only the first four bytes of this frame are pinned
                // and its last byte is not checked.
                camera.WaitFor("> E6 05 B0 00", mark);
            }
        }

        [Theory]
        [InlineData(5)]
        [InlineData(3)]
        public void SaveCurrentSettingsSavesInMaintenanceMode(int module)
        {
            using (var camera = new Camera(module))
            using (var gui = new Gui())
            {
                Assert.True(Gui.Field<ToolStripMenuItem>(gui.Form, "toolStripMenuItem6").Available);
                int mark = camera.Mark;
                // Click goes through Invoke and returns only after the menu handler has run on the
                // UI thread, so SaveStat can be asserted at once.
                gui.Click("toolStripMenuItem6");
                Assert.Equal("Settings saved", Gui.Field<ToolStripStatusLabel>(gui.Form, "SaveStat").Text);
                var frames = camera.Lines(mark).Where(l => l.StartsWith("> A9")).ToList();
                // IndexOf gives -1 for a missing frame. The first check proves the maintenance
                // frame was sent, and each later "greater than" check proves the next frame was
                // sent and that it came after the previous one.
                int maintenance = frames.IndexOf("> A9 05 4A 00 08");
                Assert.True(maintenance >= 0);
                Assert.True(frames.IndexOf("> A9 05 18 00 3A") > maintenance);
                Assert.True(frames.IndexOf("> A9 05 4F 00 03") > frames.IndexOf("> A9 05 18 00 3A"));
            }
        }

        [Theory]
        [InlineData(41, "1D")]
        [InlineData(7, "53")]
        public void ConnectionDialogConnectsWhenTheCameraLeavesAStatusReadUnanswered(int module, string command)
        {
            // "--mute 1D" or "--mute 53" makes the camera leave that status read unanswered; the
            // dialog must still close and the label must still show the module.
            using (var camera = new Camera(module, "--mute " + command))
            using (var gui = new Gui())
            {
                gui.Click("connectionToolStripMenuItem");
                var ports = gui.Open<SerialPorts>();
                int mark = camera.Mark;
                gui.Do(() =>
                {
                    ports.comboBox1.SelectedItem = "/dev/ttyUSB0";
                    Gui.Control<Button>(ports, "OKButton").PerformClick();
                });
                Assert.DoesNotContain(ports, gui.OpenForms());
                Assert.Contains("# muted", camera.Lines(mark));
                Assert.Equal("Device type: " + module, Gui.Field<ToolStripStatusLabel>(gui.Form, "DeviceTypeToolStrip").Text);
            }
        }

        [Fact]
        public void ClosingTheWindowSendsCloseAndClosesThePort()
        {
            using (var camera = new Camera(41))
            {
                SerialCom s;
                int mark;
                using (var gui = new Gui())
                {
                    // The SerialCom is read before the window is disposed, so its port state can
                    // still be checked afterwards.
                    s = Gui.Field<SerialCom>(gui.Form, "s");
                    mark = camera.Mark;
                }
                // Disposing the Gui closes the window and waits up to 15 s for its thread. After
                // that, the frame must appear in the log and the port must report closed.
                camera.WaitFor("> E6 05 1C 00", mark);
                Assert.False(s.IsPortOpened());
            }
        }
    }
}
