/*
 * xUnit tests that drive the real main window through the Gui helper against a simulated Camera
 * created for a given module number. Each case builds the camera and then the window in nested
 * using blocks, clicks a menu item (with a password where required) and waits for the expected
 * dialog. Camera-side effects are checked by taking camera.Mark before an action and then calling
 * WaitFor with a log line and that mark, which ties the expected line to the action that follows
 * the mark.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ThermalGUI.Tests
{
    public class DialogTests
    {
        [Fact]
        public void RightPasswordOpensTheFormThatTheMenuItemAsksFor()
        {
            // Module 41 falls in Password's 38 to 41 branch, so the bad-pixel item opens
            // XCoreBadPixel; modules 3 and 33 below cover the other two branches.
            using (var camera = new Camera(41))
            using (var gui = new Gui())
            {
                gui.ClickWithPassword("programmingToolStripMenuItem");
                gui.Open<Programming>();
                gui.ClickWithPassword("toolStripMenuItem8");
                gui.Open<SystemInfo>();
                gui.ClickWithPassword("imageAlignmentStripMenu");
                gui.Open<ImageAlignment>();
                gui.ClickWithPassword("toolStripMenuItem5");
                var bpr = gui.Open<XCore.XCoreBadPixel>();
                // After four successful entries every flag is false, because OK_Click clears the
                // flag it used.
                Assert.False(gui.Form.program || gui.Form.settings || gui.Form.align || gui.Form.bpr);
                Assert.DoesNotContain(gui.OpenForms(), f => f is Password);
                gui.Post(() => bpr.Close());
                // Closing the bad-pixel dialog is expected to raise a message box, which is
                // dismissed here.
                gui.CloseMessageBox();
            }
            using (var camera = new Camera(3))
            using (var gui = new Gui())
            {
                gui.ClickWithPassword("toolStripMenuItem5");
                gui.Open<Bad_Pix_Repl>();
            }
            using (var camera = new Camera(33))
            using (var gui = new Gui())
            {
                gui.ClickWithPassword("toolStripMenuItem5");
                gui.Open<BPRERC2>();
            }
        }

        [Fact]
        public void WrongPasswordOpensNothingAndClosingRestartsThePoll()
        {
            using (var camera = new Camera(41))
            using (var gui = new Gui())
            {
                // A wrong password keeps the Password form open with its box cleared, and no
                // dialog is opened.
                gui.ClickWithPassword("toolStripMenuItem8", "wrong");
                Assert.Contains("Wrong password", gui.CloseMessageBox());
                var password = gui.Open<Password>();
                Assert.Equal("", Gui.Control<TextBox>(password, "PasswordBox").Text);
                Assert.DoesNotContain(gui.OpenForms(), f => f is SystemInfo);
                // The poll stays stopped while the Password form is open.
                Assert.False(gui.Form.timer1.Enabled);

                // Closing with opened still false makes Password_FormClosed reset the flags and
                // restart timer1.
                gui.Do(() => password.Close());
                Assert.True(gui.Form.timer1.Enabled);
                Assert.DoesNotContain(gui.OpenForms(), f => f is SystemInfo);
            }
            Assert.DoesNotContain("service", System.IO.File.ReadAllText("Resources/start.ini"));
        }

        [Fact]
        public void SystemSettingsShowTheCameraAndChangeItsSettings()
        {
            using (var camera = new Camera(41))
            using (var gui = new Gui())
            {
                gui.ClickWithPassword("toolStripMenuItem8");
                var info = gui.Open<SystemInfo>();
                // Waits until the dialog has filled Voltage, which is the last value checked,
                // before asserting the fields.
                Gui.Until(() => Gui.Control<TextBox>(info, "Voltage").Text != "");
                Assert.Equal("FW 2.4.1 M41", Gui.Control<TextBox>(info, "FirmwareVersion").Text);
                Assert.Equal("123456A1", Gui.Control<TextBox>(info, "DeviceId").Text);
                Assert.Equal("12.00 V", Gui.Control<TextBox>(info, "Voltage").Text);
                Assert.Equal("41", Gui.Control<TextBox>(info, "DeviceType").Text);

                int mark = camera.Mark;
                // The name is set after the mark, so only a log line written after this point
                // satisfies WaitFor.
                gui.Do(() => Gui.Control<TextBox>(info, "ModuleName").Text = "Front");
                gui.Press(info, "SetName");
                camera.WaitFor("# module name Front", mark);

                // Defaults are saved while the name is Front and the name is then changed to Rear;
                // a factory reset must log Front again.
                gui.Press(info, "SaveDefaults");
                gui.Do(() => Gui.Control<TextBox>(info, "ModuleName").Text = "Rear");
                gui.Press(info, "SetName");
                mark = camera.Mark;
                gui.Press(info, "ResetDefaults");
                camera.WaitFor("# factory reset", mark);
                camera.WaitFor("# module name Front", mark);
            }
        }

        [Fact]
        public void ImageAlignmentMovesResetsAndFlipsThePicture()
        {
            using (var camera = new Camera(9))
            using (var gui = new Gui())
            {
                gui.ClickWithPassword("imageAlignmentStripMenu");
                var align = gui.Open<ImageAlignment>();
                // Waits for the initial position read before pressing any move button.
                Gui.Until(() => Gui.Control<TextBox>(align, "PositionX").Text == "0");
                gui.Press(align, "MoveRight");
                gui.Press(align, "MoveUp");
                // MoveRight adds 1 to X and MoveUp subtracts 1 from Y.
                Assert.Equal("1", Gui.Control<TextBox>(align, "PositionX").Text);
                Assert.Equal("-1", Gui.Control<TextBox>(align, "PositionY").Text);
                gui.Press(align, "ResetPosition");
                Assert.Equal("0", Gui.Control<TextBox>(align, "PositionX").Text);
                Assert.Equal("0", Gui.Control<TextBox>(align, "PositionY").Text);

                int mark = camera.Mark;
                gui.Do(() => Gui.Control<CheckBox>(align, "FlipHorizontal").Checked = true);
                camera.WaitFor("# flip h 1", mark);
            }
        }

        [Fact]
        public void ReticleDialogMovesCentresAndSwitchesTheReticle()
        {
            using (var camera = new Camera(41))
            using (var gui = new Gui())
            {
                gui.Click("toolStripMenuItem2");
                var reticle = gui.Open<Reticle>();
                Gui.Until(() => Gui.Control<TextBox>(reticle, "PositionX").Text == "0");
                gui.Press(reticle, "ReticleLeft");
                gui.Press(reticle, "ReticleDown");
                // ReticleLeft subtracts 1 from X and ReticleDown adds 1 to Y, the opposite signs
                // of the presses above.
                Assert.Equal("-1", Gui.Control<TextBox>(reticle, "PositionX").Text);
                Assert.Equal("1", Gui.Control<TextBox>(reticle, "PositionY").Text);
                gui.Press(reticle, "ReticleCenter");
                Assert.Equal("0", Gui.Control<TextBox>(reticle, "PositionX").Text);
                Assert.Equal("0", Gui.Control<TextBox>(reticle, "PositionY").Text);

                int mark = camera.Mark;
                gui.Press(reticle, "ReticleOff");
                camera.WaitFor("# reticle on 0", mark);
                // Pressing Off must both send the command and update the state label.
                Assert.Equal("Reticle off", Gui.Control<Label>(reticle, "ReticleState").Text);
            }
        }

        [Fact]
        public void DateAndTimeSetsTheCameraClock()
        {
            using (var camera = new Camera(2))
            using (var gui = new Gui())
            {
                gui.Click("RecTimetoolStrip");
                var record = gui.Open<Record>();
                Assert.Same(record, gui.Form.record);
                // 2031-07-09 13:45:58 appears in the expected frame below as 1F 07 09 0D 2D 3A,
                // that is, a two-digit year followed by month, day, hour, minute and second in
                // hex.
                gui.Do(() => Gui.Control<DateTimePicker>(record, "DatePicker").Value = new DateTime(2031, 7, 9, 13, 45, 58));
                int mark = camera.Mark;
                gui.Press(record, "SetTime");
                camera.WaitFor("> E6 0A 2A 1F 07 09 0D 2D 3A", mark);
                camera.WaitFor("# clock 31-07-09 13:45:58", mark);
            }
        }

        [Fact]
        public void AboutShowsTheProductNameAndVersion()
        {
            using (var camera = new Camera(41))
            using (var gui = new Gui())
            {
                gui.Click("toolStripMenuItem9");
                Form about = null;
                // AboutBox1 is matched by type name and polled until it opens.
                Gui.Until(() => (about = gui.OpenForms().FirstOrDefault(f => f.GetType().Name == "AboutBox1")) != null);
                Assert.Equal("ThermalGUI", Gui.Control<Label>(about, "labelProductName").Text);
                Assert.Equal("Version 6.0.0.0", Gui.Control<Label>(about, "labelVersion").Text);
                // The OK button closes the box, and the next assertion checks that it is gone.
                gui.Do(() => Gui.Control<Button>(about, "okButton").PerformClick());
                Assert.DoesNotContain(about, gui.OpenForms());
            }
        }
    }
}
