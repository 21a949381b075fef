/*
 * Tests the snapshot dialogs of two camera modules by driving the GUI against a simulated camera
 * process. Each test starts a Camera stub, sometimes with fault options, and a Gui. It then opens
 * the dialog through the same menu item, waits until three snapshots are listed, and downloads,
 * saves or deletes them. Pixel checks rely on the stub's picture formula. A camera.Mark taken
 * before an action lets WaitFor match only log lines written after that action.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ThermalGUI.Tests
{
    public class SnapshotTests
    {
        /// <summary>The camera's picture of snapshot n (stubs/camera: (x / 4 + y / 4 + 40 * n) &amp; 0xFF).</summary>
        private static void AssertPicture(Image image, int n)
        {
            // Copying into a Bitmap gives GetPixel access for any Image passed in, and only the
            // red channel is compared. Example: at (639, 479) for n = 2, the value is 159 + 119 +
            // 80 = 358, and 358 & 0xFF = 102.
            var bitmap = new Bitmap(image);
            Assert.Equal(640, bitmap.Width);
            Assert.Equal(480, bitmap.Height);
            // Five sample points cover the corners, an interior point and the centre, so a flipped
            // or shifted picture fails without checking all 307200 pixels.
            foreach (var p in new[] { new Point(0, 0), new Point(639, 0), new Point(5, 300), new Point(639, 479), new Point(320, 240) })
            {
                Assert.Equal((p.X / 4 + p.Y / 4 + 40 * n) & 0xFF, bitmap.GetPixel(p.X, p.Y).R);
            }
        }

        /// <summary>Opens the snapshot dialog of the module, waits for the camera's three snapshots and picks snapshot n.</summary>
        private static T OpenAndSelect<T>(Gui gui, int n) where T : Form
        {
            gui.Click("toolStripMenuItem4");
            var form = gui.Open<T>();
            var list = Gui.Control<ComboBox>(form, "snapshotNum");
            // The list fills in asynchronously, so selecting before all three entries exist would
            // pick from an incomplete list.
            Gui.Until(() => list.Items.Count == 3);
            Select(gui, form, n);
            return form;
        }

        private static void Select(Gui gui, Form form, int n)
        {
            var list = Gui.Control<ComboBox>(form, "snapshotNum");
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so the
            // handler is called by name afterwards. The parameter n is 1-based, which gives index
            // n - 1.
            gui.Do(() => list.SelectedIndex = n - 1);
            gui.Call(form, "SnapshotNum_SelectionChangeCommitted", list, EventArgs.Empty);
        }

        private static void Download(Gui gui, Form form, int n)
        {
            Select(gui, form, n);
            gui.Press(form, "downloadSnap");
            // A full frame comes over the serial link, so the image may take up to 60 seconds to
            // appear.
            Gui.Until(() => Gui.Control<PictureBox>(form, "snapshotBox").Image != null, 60000);
        }

        [Fact]
        public void SnapDownListsDownloadsSavesAndDeletesTheCameraSnapshots()
        {
            using (var camera = new Camera(25))
            using (var gui = new Gui())
            {
                gui.Click("toolStripMenuItem4");
                var snap = gui.Open<SnapDown>();
                Gui.Until(() => Gui.Control<ComboBox>(snap, "snapshotNum").Items.Count == 3);

                // The mark is taken before the download, so WaitFor cannot match an older "show"
                // line.
                int mark = camera.Mark;
                Download(gui, snap, 2);
                camera.WaitFor("# snapshot show 2", mark);
                AssertPicture(Gui.Control<PictureBox>(snap, "snapshotBox").Image, 2);

                string file = Path.Combine(Path.GetTempPath(), "thermalgui-snapshot.bmp");
                // Deleting first means Image.FromFile reads the file from this run, not a stale
                // one.
                File.Delete(file);
                gui.Do(() => snap.SaveSnapshot(file, 2));
                using (var saved = Image.FromFile(file))
                {
                    AssertPicture(saved, 2);
                }

                // With no snapshot selected, pressing delete is expected to empty the whole list
                // and disable download.
                gui.Do(() => Gui.Control<ComboBox>(snap, "snapshotNum").SelectedIndex = -1);
                gui.Press(snap, "deleteSnap");
                Assert.Empty(Gui.Control<ComboBox>(snap, "snapshotNum").Items);
                Assert.False(Gui.Control<Button>(snap, "downloadSnap").Enabled);
            }
        }

        [Fact]
        public void XCoreSnapshotsListDownloadSaveAndDeleteAll()
        {
            using (var camera = new Camera(41))
            using (var gui = new Gui())
            {
                gui.Click("toolStripMenuItem4");
                var snap = gui.Open<XCoreImage>();
                Gui.Until(() => Gui.Control<ComboBox>(snap, "snapshotNum").Items.Count == 3);

                int mark = camera.Mark;
                Download(gui, snap, 3);
                camera.WaitFor("# snapshot show 3", mark);
                AssertPicture(Gui.Control<PictureBox>(snap, "snapshotBox").Image, 3);
                Gui.Until(() => Gui.Control<Button>(snap, "saveSnap").Enabled, 10000);

                // Each entry pairs a file extension with the filter index that AnswerFileDialog
                // picks in the save dialog.
                foreach (var format in new[] { "jpg:1", "bmp:2", "gif:3" })
                {
                    string file = Path.Combine(Path.GetTempPath(), "thermalgui-xcore." + format.Split(':')[0]);
                    File.Delete(file);
                    // Post is used rather than Do because the click opens a modal save dialog,
                    // which blocks until AnswerFileDialog fills it in.
                    gui.Post(() => Gui.Control<Button>(snap, "saveSnap").PerformClick());
                    gui.AnswerFileDialog(file, int.Parse(format.Split(':')[1]));
                    // The file can exist before writing ends, so the wait also requires a nonzero
                    // length.
                    Gui.Until(() => File.Exists(file) && new FileInfo(file).Length > 0);
                    using (var saved = Image.FromFile(file))
                    {
                        // The expected format GUID for this extension is compared with the saved
                        // file's RawFormat, which shows that the encoder matched the chosen
                        // filter.
                        Assert.Equal(new[] { "jpg:" + ImageFormatGuid("Jpeg"), "bmp:" + ImageFormatGuid("Bmp"), "gif:" + ImageFormatGuid("Gif") }.First(f => f.StartsWith(format.Split(':')[0])).Split(':')[1], saved.RawFormat.Guid.ToString());
                        // Only the bitmap is pixel-checked, since JPEG is lossy and GIF may change
                        // colours through its palette.
                        if (format.StartsWith("bmp"))
                        {
                            AssertPicture(saved, 3);
                        }
                    }
                }

                mark = camera.Mark;
                gui.Press(snap, "deleteSnap");
                // The delete command's bytes must appear in the stub's log after the mark.
                camera.WaitFor("> A8 05 1A 02 00", mark);
                Assert.Empty(Gui.Control<ComboBox>(snap, "snapshotNum").Items);
            }
        }

        [Fact]
        public void SnapDownStaysUsableWhenTheCameraFailsASnapshot()
        {
            // With this stub option, the list and delete button are expected to stay enabled while
            // download stays disabled.
            using (var camera = new Camera(25, "--mute 86"))
            using (var gui = new Gui())
            {
                var snap = OpenAndSelect<SnapDown>(gui, 2);
                Assert.True(Gui.Control<ComboBox>(snap, "snapshotNum").Enabled && Gui.Control<Button>(snap, "deleteSnap").Enabled);
                Assert.False(Gui.Control<Button>(snap, "downloadSnap").Enabled);
            }
            using (var camera = new Camera(25, "--short-snapshot"))
            using (var gui = new Gui())
            {
                var snap = OpenAndSelect<SnapDown>(gui, 1);
                gui.Press(snap, "downloadSnap");
                // Two message boxes are expected in turn, and the first may take up to 60 seconds
                // to appear.
                gui.CloseMessageBox(60000);
                gui.CloseMessageBox();
                Gui.Until(() => Gui.Control<Button>(snap, "downloadSnap").Enabled);
                // After the failure, the main form's private field s must report LongCommands as
                // false.
                Assert.False(Gui.Field<SerialCom>(gui.Form, "s").LongCommands);
            }
        }

        [Fact]
        public void XCoreSnapshotCutShortIsReportedAndTheCameraGoesBackToLiveVideo()
        {
            using (var camera = new Camera(41, "--short-snapshot"))
            using (var gui = new Gui())
            {
                var snap = OpenAndSelect<XCoreImage>(gui, 1);
                int mark = camera.Mark;
                gui.Press(snap, "downloadSnap");
                gui.CloseMessageBox(60000);
                // After the cut-short download, the stub must log a return to live video.
                camera.WaitFor("# live video", mark);
                Gui.Until(() => Gui.Control<Button>(snap, "downloadSnap").Enabled);
                Assert.False(Gui.Field<SerialCom>(gui.Form, "s").LongCommands);
            }
        }

        private static string ImageFormatGuid(string name)
        {
            // Reflection reads the static ImageFormat property with the given name, for example
            // "Jpeg" gives ImageFormat.Jpeg. Its GUID string has the same form as
            // RawFormat.Guid.ToString().
            return ((System.Drawing.Imaging.ImageFormat)typeof(System.Drawing.Imaging.ImageFormat).GetProperty(name).GetValue(null)).Guid.ToString();
        }
    }
}
