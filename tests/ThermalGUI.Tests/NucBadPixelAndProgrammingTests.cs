/*
 * Exercises the dialogs behind the menu: NUC settings, the three bad pixel forms (which one opens
 * depends on the module), the SerialCom reply reader, and the Programming form that uploads
 * reticle bitmaps or binary files. Forms are clicked open, through the password dialog where
 * needed, found with Gui.Open and driven by control name. Any action that shows a modal box is
 * sent with Post, so the test thread stays free to read and close the box with CloseMessageBox.
 * Private inputs such as reticleFiles and folderName are set directly through reflection. Faults
 * are chosen with extra flags on the camera's command line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ThermalGUI.Tests
{
    public class NucBadPixelAndProgrammingTests
    {
        [Fact]
        public void NucSettingsNeedAShutter()
        {
            using (var camera = new Camera(41, "--no-shutter"))
            using (var gui = new Gui())
            {
                // Posted, not run with Do: Invoke would not return while the modal "no shutter"
                // box is open. The NUC_Settings form must then never have opened.
                gui.Post(() => Gui.Field<ToolStripMenuItem>(gui.Form, "toolStripMenuItem3").PerformClick());
                Assert.Contains("no shutter", gui.CloseMessageBox());
                Assert.DoesNotContain(gui.OpenForms(), f => f is NUC_Settings);
            }
        }

        [Theory]
        [InlineData(41)]
        [InlineData(5)]
        public void NucSettingsShowAndChangeTheCameraNuc(int module)
        {
            using (var camera = new Camera(module))
            using (var gui = new Gui())
            {
                gui.Click("toolStripMenuItem3");
                var nuc = gui.Open<NUC_Settings>();
                // The form fills Time_interval after it opens, so the test polls until the
                // camera's value of 10 shows.
                Gui.Until(() => Gui.Control<TextBox>(nuc, "Time_interval").Text == "10");
                Assert.True(Gui.Control<RadioButton>(nuc, "NUC_ON").Checked);
                gui.Press(nuc, "GET");

                // 300 lies outside 0 to 255, so SET must refuse it with a message box, which is
                // again posted so the test can close it.
                gui.Do(() => Gui.Control<TextBox>(nuc, "Time_interval").Text = "300");
                gui.Post(() => Gui.Control<Button>(nuc, "SET").PerformClick());
                Assert.Contains("0 to 255", gui.CloseMessageBox());

                // The mark comes after the refused value, so these waits only look at lines from
                // the accepted 30 onwards.
                int mark = camera.Mark;
                gui.Do(() => Gui.Control<TextBox>(nuc, "Time_interval").Text = "30");
                gui.Press(nuc, "SET");
                camera.WaitFor("# nuc interval 30", mark);

                // Checking NUC_OFF or NUC_ON sends its own command without SET. Both waits can
                // share one mark because their texts differ.
                gui.Do(() => Gui.Control<RadioButton>(nuc, "NUC_OFF").Checked = true);
                camera.WaitFor("# nuc auto 0", mark);
                gui.Do(() => Gui.Control<RadioButton>(nuc, "NUC_ON").Checked = true);
                camera.WaitFor("# nuc auto 1", mark);

                gui.Do(() => nuc.Close());
                // Close runs inside Invoke, so by the time Do returns, the main form's timer1 must
                // be running.
                Assert.True(gui.Form.timer1.Enabled);
            }
        }

        [Fact]
        public void XCoreBadPixelsMoveTheCursorClampToTheQuadrantAndKeepTheCount()
        {
            using (var camera = new Camera(40))
            using (var gui = new Gui())
            {
                gui.ClickWithPassword("toolStripMenuItem5");
                var bpr = gui.Open<XCore.XCoreBadPixel>();
                Gui.Until(() => Gui.Control<TextBox>(bpr, "BPCountTbx").Text == "0");

                int mark = camera.Mark;
                gui.Press(bpr, "RightFast");
                camera.WaitFor("# cursor 334 239", mark);
                gui.Press(bpr, "Set");
                camera.WaitFor("# bad pixel add 334 239", mark);
                gui.Press(bpr, "Save");
                camera.WaitFor("# bad pixels saved", mark);

                // Clamping example: in FirstQuadrant the cursor jumps to 479 119. Typing X = 100
                // and then Enter gives cursor 320, and the box is rewritten to "320".
                gui.Do(() => Gui.Control<RadioButton>(bpr, "FirstQuadrant").Checked = true);
                camera.WaitFor("# cursor 479 119", mark);
                var x = Gui.Control<TextBox>(bpr, "TxtBox_X");
                gui.Do(() => x.Text = "100");
                // Setting Text does not raise KeyPress, so the handler is called directly with
                // '\r', as the Enter key would call it.
                gui.Call(bpr, "TxtBox_X_KeyPress", x, new KeyPressEventArgs('\r'));
                camera.WaitFor("# cursor 320 119", mark);
                Assert.Equal("320", x.Text);

                // Closing the form shows a message box, so the close is posted and the box is
                // closed before the menu is used again.
                gui.Post(() => bpr.Close());
                gui.CloseMessageBox();
                gui.ClickWithPassword("toolStripMenuItem5");
                bpr = gui.Open<XCore.XCoreBadPixel>();
                // A count of 1 here, against 0 on the first opening, shows the saved pixel is read
                // back when the form opens.
                Gui.Until(() => Gui.Control<TextBox>(bpr, "BPCountTbx").Text == "1");

                // The reopened form is a new instance, so the test takes a new mark and looks up
                // its TextBox again.
                mark = camera.Mark;
                x = Gui.Control<TextBox>(bpr, "TxtBox_X");
                gui.Do(() => x.Text = "334");
                gui.Call(bpr, "TxtBox_X_KeyPress", x, new KeyPressEventArgs('\r'));
                gui.Press(bpr, "Delete");
                camera.WaitFor("# bad pixel del 334 239", mark);
                gui.Post(() => bpr.Close());
                gui.CloseMessageBox();
            }
        }

        /// <summary>
        /// Modules 3 and 5 open Bad_Pix_Repl. Each row gives the row length that turns x, y into an
        /// offset; for module 5, 144 × 384 + 192 = 55488, and RightSlow moves the cursor to 55489.
        /// </summary>
        [Theory]
        [InlineData(3, 640, 320, 240)]
        [InlineData(5, 384, 192, 144)]
        public void BadPixelReplacementFollowsTheRowLengthOfTheModule(int module, int row, int x, int y)
        {
            using (var camera = new Camera(module))
            using (var gui = new Gui())
            {
                gui.ClickWithPassword("toolStripMenuItem5");
                var bpr = gui.Open<Bad_Pix_Repl>();
                // Mark 0, because the starting cursor is logged while the form opens, before a
                // mark could be taken.
                camera.WaitFor("# cursor offset " + (y * row + x), 0);

                int mark = camera.Mark;
                gui.Press(bpr, "RightSlow");
                camera.WaitFor("# cursor offset " + (y * row + x + 1), mark);
                gui.Press(bpr, "Set");
                gui.Press(bpr, "Delete");
                // With 640-pixel rows the camera logs added and deleted pixels by x and y; with
                // other row lengths it logs them by offset.
                if (row == 640)
                {
                    camera.WaitFor("# bad pixel add " + (x + 1) + " " + y, mark);
                    camera.WaitFor("# bad pixel del " + (x + 1) + " " + y, mark);
                }
                else
                {
                    camera.WaitFor("# bad pixel add offset " + (y * row + x + 1), mark);
                    camera.WaitFor("# bad pixel del offset " + (y * row + x + 1), mark);
                }
                int offset = y * row + x + 2;
                gui.Press(bpr, "RightSlow");
                camera.WaitFor("# cursor offset " + offset, mark);
                // The expected frame is setCursorBPR, then a zero byte and the offset's three low
                // bytes lowest first, passed through CheckSum. For module 5, offset 55490 = 0xD8C2
                // gives 00 C2 D8 00. The frame is then written as the camera logs it: "> "
                // followed by hex bytes separated by spaces.
                var frame = cmdUtil.CheckSum(cmdUtil.Concat(cmdUtil.setCursorBPR, new byte[] { 0, (byte)offset, (byte)(offset >> 8), (byte)(offset >> 16) }));
                Assert.Contains("> " + BitConverter.ToString(frame).Replace('-', ' '), camera.Lines(mark));
                gui.Post(() => Gui.Control<Button>(bpr, "Save").PerformClick());
                gui.CloseMessageBox();
                camera.WaitFor("# bad pixels saved", mark);
            }
        }

        /// <summary>
        /// Module 33 opens BPRERC2. From the logged start 320 240, RightFast followed by Slow_Up
        /// reaches 335 239, which is x + 15 and y - 1.
        /// </summary>
        [Fact]
        public void ErcBadPixelsMoveTheCursorAndSetDeleteAndSave()
        {
            using (var camera = new Camera(33))
            using (var gui = new Gui())
            {
                gui.ClickWithPassword("toolStripMenuItem5");
                var bpr = gui.Open<BPRERC2>();
                camera.WaitFor("# cursor 320 240", 0);
                int mark = camera.Mark;
                gui.Press(bpr, "RightFast");
                gui.Press(bpr, "Slow_Up");
                camera.WaitFor("# cursor 335 239", mark);
                gui.Press(bpr, "Set");
                camera.WaitFor("# bad pixel add 335 239", mark);
                gui.Press(bpr, "Delete");
                camera.WaitFor("# bad pixel del 335 239", mark);
                gui.Press(bpr, "Save");
                camera.WaitFor("# bad pixels saved", mark);
            }
        }

        /// <summary>
        /// Talks to the port without a Gui. The camera answers each device-type request with six
        /// bytes, so after one reply PortRead must return null. After a second reply it must return
        /// all twelve bytes as dash-separated hex, which shows the first six were not lost.
        /// </summary>
        [Fact]
        public void ErcPortReadKeepsAReplyUntilItsTwelveBytesAreIn()
        {
            using (var camera = new Camera(41))
            using (var port = new System.IO.Ports.SerialPort("/dev/ttyUSB0", 57600))
            {
                port.Open();
                var serial = new SerialCom(port);
                byte[] request = cmdUtil.CheckSumD(cmdUtil.checkDeviceType);
                port.Write(request, 0, request.Length);
                Gui.Until(() => port.BytesToRead == 6);
                Assert.Null(serial.PortRead());
                port.Write(request, 0, request.Length);
                Gui.Until(() => port.BytesToRead == 12);
                Assert.Equal("E6-06-1E-00-29-D7-E6-06-1E-00-29-D7", serial.PortRead());
            }
        }

        /// <summary>
        /// Deletes and recreates one fixed temp folder, so each test starts with no files left by
        /// an earlier test; the assembly turns off parallel runs.
        /// </summary>
        private static string ReticleFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "thermalgui-reticles");
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Theory]
        [InlineData("")]
        [InlineData("--flash-fault")]
        public void XCoreReticleBitmapsReachTheCameraAsFlashPackets(string fault)
        {
            string folder = ReticleFolder();
            var files = new Dictionary<string, int>();
            foreach (var name in new[] { "[1]cross.bmp", "[2]dot.bmp" })
            {
                using (var bitmap = new Bitmap(64, 48))
                {
                    using (var g = Graphics.FromImage(bitmap))
                    {
                        g.Clear(Color.White);
                        g.FillRectangle(Brushes.Black, 10, 5, 20, 3);
                    }
                    bitmap.Save(Path.Combine(folder, name), System.Drawing.Imaging.ImageFormat.Bmp);
                }
                byte id = XCore.XCoreReticleProgramming.ExtractID(name);
                // The address is 0x00A00000 + 0x8000 × (id - 1), where id comes from the file
                // name: 0xA00000 for id 1 and 0xA08000 for id 2.
                files.Add(Path.Combine(folder, name), 0x00A00000 + 0x8000 * (id - 1));
            }

            using (var camera = new Camera(41, fault))
            using (var gui = new Gui())
            {
                gui.ClickWithPassword("programmingToolStripMenuItem");
                var programming = gui.Open<Programming>();
                // reticleFiles is private, so it is set through reflection on the UI thread,
                // mapping each path to its address.
                gui.Do(() => typeof(Programming).GetField("reticleFiles", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(programming, files));
                int mark = camera.Mark;
                gui.Post(() => Gui.Control<Button>(programming, "Program").PerformClick());
                var list = Gui.Control<ListBox>(programming, "listBox1");
                // -1 never equals a wanted count, so Until simply polls again.
                Func<string, int> count = text =>
                {
                    try
                    {
                        return list.Items.Cast<object>().Count(i => i.ToString().StartsWith(text));
                    }
                    catch (InvalidOperationException)
                    {
                        return -1; // the upload added an item meanwhile
                    }
                };
                // Allows up to 60 s for one "Ready!" per file; a flash fault must add exactly one
                // "Checksum Error!".
                Gui.Until(() => count("Ready!") == 2, 60000);
                Assert.Equal(fault == "" ? 0 : 1, count("Checksum Error!"));
                camera.WaitFor("# reticle upload type 1 name cross", mark);

                // Keeps the logged A8 frames whose third and fourth bytes are 13 and 02; Split
                // field 0 is the ">" marker.
                var packets = camera.Lines(mark).Where(l => l.StartsWith("> A8 ") && l.Split(' ')[3] == "13" && l.Split(' ')[4] == "02").ToList();
                var expected = XCore.XCoreReticleProgramming.GenerateBin(files.Keys.First(), 1)
                    .Concat(XCore.XCoreReticleProgramming.GenerateBin(files.Keys.Last(), 2)).ToArray();
                // With the fault, one packet appears twice in a row. Dropping any packet equal to
                // the one before leaves the four of a clean run. Their bytes after the first four
                // must equal both files' GenerateBin output, in order.
                Assert.Equal(fault == "" ? 4 : 5, packets.Count);
                packets = packets.Where((l, i) => i == 0 || l != packets[i - 1]).ToList();
                var sent = packets.SelectMany(l => l.Split(' ').Skip(5).Select(h => Convert.ToByte(h, 16))).ToArray();
                Assert.Equal(expected, sent);
            }
        }

        [Theory]
        [InlineData("", "0: Programming Succeeded!")]
        [InlineData("--crc-fault", "0: CRC fail!")]
        public void OlderModuleFilesAreUploadedBurntAndTheStatusRead(string fault, string status)
        {
            string folder = ReticleFolder();
            // A 300-byte file whose bytes count up from 0 and wrap at 256.
            File.WriteAllBytes(Path.Combine(folder, "a.bin"), Enumerable.Range(0, 300).Select(i => (byte)i).ToArray());
            using (var camera = new Camera(5, fault))
            using (var gui = new Gui())
            {
                gui.ClickWithPassword("programmingToolStripMenuItem");
                var programming = gui.Open<Programming>();
                gui.Do(() =>
                {
                    // folderName is private; setting it makes the form look for a.bin in the test
                    // folder.
                    typeof(Programming).GetField("folderName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(programming, folder);
                    var text = Gui.Control<TextBox>(programming, "textBox1");
                    text.Text = "a.bin\r\n";
                    text.SelectAll();
                });
                int mark = camera.Mark;
                gui.Post(() => Gui.Control<Button>(programming, "Program").PerformClick());
                // Two boxes follow in order, first the status and then the restart prompt; each is
                // closed before the next is awaited.
                Assert.Contains(status, gui.CloseMessageBox(30000));
                Assert.Contains("restart device", gui.CloseMessageBox());
                camera.WaitFor("# program start size 300", mark);
                // The camera must log the file's size, exactly three upload packets and a burn.
                Assert.Equal(3, camera.Lines(mark).Count(l => l.StartsWith("# upload packet")));
                camera.WaitFor("# burn", mark);
            }
        }

        [Fact]
        public void DeleteAndPositionButtonsSendTheirCommands()
        {
            using (var camera = new Camera(41))
            using (var gui = new Gui())
            {
                gui.ClickWithPassword("programmingToolStripMenuItem");
                var programming = gui.Open<Programming>();
                int mark = camera.Mark;
                gui.Post(() => Gui.Control<Button>(programming, "DeleteAllRet").PerformClick());
                Assert.Contains("restart device", gui.CloseMessageBox());
                camera.WaitFor("> A8 05 14 0E 00", mark);
                camera.WaitFor("> A9 05 5F 00 73", mark);

                mark = camera.Mark;
                gui.Press(programming, "button3");
                // Counts are read as soon as Press returns, with no WaitFor, so all 15 of each
                // frame must already be logged by then.
                Assert.Equal(15, camera.Lines(mark).Count(l => l.StartsWith("> E6 05 05 00")));
                Assert.Equal(15, camera.Lines(mark).Count(l => l.StartsWith("> A9 05 14 00 3E")));

                mark = camera.Mark;
                gui.Press(programming, "button2");
                Assert.Equal(15, camera.Lines(mark).Count(l => l.StartsWith("> A9 08 1E 00 00 60 09 48")));
                Assert.Equal(15, camera.Lines(mark).Count(l => l.StartsWith("> A9 05 14 00 3E")));
            }
        }
    }
}
