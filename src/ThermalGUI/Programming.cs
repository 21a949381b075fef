/*
 * Uploads reticle or program files to the connected device over the shared serial link, deletes
 * stored reticles, and saves or centres reticle positions, choosing the protocol from
 * evdebexGui.module. For modules 38 to 41, FileSelect_Click fills reticleFiles, and Program_Click
 * then streams each file in DATA_PACKET-sized chunks, going on only when the first reply byte
 * equals the XOR checksum of what was sent. For other modules, openLocalFile sets folderName and
 * lists the folder's .bin files in textBox1. StartOtherModulePrograming then sends the selected
 * names through programmingProcedure in 128-byte blocks. Every exchange writes through s and then
 * sleeps or calls WaitForBytes before reading s.DataBytes, so the steps run one after another on
 * the calling thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ThermalGUI.XCore;

namespace ThermalGUI
{
    public partial class Programming : Form
    {
        /// <summary>
        /// The form keeps the parent form and serial port for its whole lifetime; all command
        /// methods below write through this same SerialCom. For modules 38, 40 and 41, the
        /// AutoNUCOff command is sent as soon as the form is built.
        /// </summary>
        public Programming(ThermalGUI _evdebexGui, SerialCom s) // Konstruktorius
        {
            InitializeComponent();
            evdebexGui = _evdebexGui;
            this.s = s;
            this.state = StateMachine.ActiveState;
            listBox1.DataBindings.Clear();

            if (evdebexGui.module == 38 || evdebexGui.module == 41 || evdebexGui.module == 40)
            {
                s.PortWrite(this.AutoNUCOff);
            }
        }

        /// <summary>
        /// Set by FlashErase to the XOR checksum of the erase command's bytes after the fourth.
        /// </summary>
        private Byte Checksum { get; set; }

        /// <summary>
        /// Filled by FlashErase with the chunks of one file, each DATA_PACKET bytes.
        /// </summary>
        public Queue<byte[]> FileQueue { get; set; }
        //typical rpoerty with prop changed event used by binding
        public string LogText
        {
            get { return logText; }
            set
            {
                if (logText != value)
                {
                    logText = value;
                    NotifyPropertyChanged("LogText");
                }
            }
        }


        /// <summary>
        /// Checking for null first means raising the event with no subscribers does nothing,
        /// instead of throwing.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Maps each reticle file path to the value passed as the second argument of
        /// ErraceFlashCommand. FileSelect_Click replaces the whole dictionary.
        /// </summary>
        private Dictionary<string, int> reticleFiles = new Dictionary<string, int>();
        /// <summary>
        /// The path is relative, so it resolves against the process working directory.
        /// </summary>
        private IniParser parser = new IniParser(@"Resources\start.ini");

        public ThermalGUI evdebexGui;

        private byte[] line;
        private byte[] ret;
        /// <summary>
        /// Set by openLocalFile. programmingProcedure joins it with each selected name using a
        /// backslash.
        /// </summary>
        private string folderName;
        public string icon;
        private SerialCom s;
        public byte[] StartReticleUpld = new byte[] { 0xE6, 0x05, 0x2E, 0x00, 0x00 };
        public byte[] AutoNUCOff = new byte[] { 0xE6, 0x05, 0x07, 0x00, 0xE4 };
        private byte[] DeleteAllreticles = new byte[] { 0xA8, 0x05, 0x14, 0x0E, 0x00 };
        private byte[] CheckForCheckSumFlag = new byte[] { 0xa8, 0x0c, 0x13, 0x01, 0x00, 0x00, 0x00, 0x0f, 0x00, 0xf0, 0x00, 0x00 };
        /// <summary>
        /// Byte 1 is a placeholder that CreateFlashingCommand overwrites with the payload length
        /// plus 4.
        /// </summary>
        private byte[] flashingHeader = new byte[] { 0xA8, 0x00, 0x13, 0x02 };
        private StateMachine state;
        /// <summary>
        /// Byte 1 is overwritten in ReticleNamesLoad once the id and name have been appended.
        /// </summary>
        public byte[] SetRetTypeNameUploadFile = new byte[] { 0xE6, 0x0F, 0x2D };
        string logText = "";
        /// <summary>
        /// One status byte per programmed file, added only on the non-33/34 path. It is reported
        /// and emptied by StartOtherModulePrograming.
        /// </summary>
        private List<byte> statusProgrammSuccess = new List<byte>();
        /// <summary>
        /// A chunk of 251 bytes gives a length byte of 251 + 4 = 255 in CreateFlashingCommand, the
        /// largest value a byte holds.
        /// </summary>
        private int DATA_PACKET = 251;

        /// <summary>
        /// Runs from the Load handler, after InitializeComponent, so the ini captions and icon
        /// replace the designer's defaults.
        /// </summary>
        private void InitFunc()
        {
            icon = parser.GetSetting("Ikcon", "text");
            this.Icon = new Icon($@"Resources\{icon}");
            this.FileSelect.Text = parser.GetSetting("Directory", "text");
            this.Program.Text = parser.GetSetting("LoadFile", "text");
            this.DeleteAllRet.Text = parser.GetSetting("DeleteReticle", "text");
        }

        /// <summary>
        /// The dialog only picks a folder. Every *.bin file in the folder of the first chosen file
        /// is listed in textBox1, whatever was selected. The user then selects lines there for
        /// StartOtherModulePrograming.
        /// </summary>
        private void openLocalFile()
        {
            var dialog = new OpenFileDialog();
            dialog.Filter = "|*.bin";
            dialog.Title = "Select a File";
            dialog.FilterIndex = 1;
            dialog.Multiselect = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var info = new DirectoryInfo(Path.GetDirectoryName(dialog.FileName));
                FileInfo[] fileInfo = info.GetFiles("*.bin");
                folderName = info.FullName;
                textBox1.Clear();
                foreach (var file in fileInfo)
                {
                    textBox1.Text += file.Name + Environment.NewLine;
                }
            }
        }

        /// <summary>
        /// The file length is cast to 16 bits and split into two bytes in machine byte order, then
        /// a zero byte is appended before the checksum is added. For example, 1000 bytes gives 0xE8
        /// 0x03 on little-endian hardware, and 70000 wraps to 4464.
        /// </summary>
        private void StartProgrammingFileMode(string file)
        {
            byte[] mode = BitConverter.GetBytes((UInt16)new System.IO.FileInfo(file).Length);
            byte[] rec = new byte[1];
            s.PortWrite(
                   cmdUtil.CheckSum(
                       cmdUtil.Concat(cmdUtil.startProgramFile, mode, rec)));
        }

        /// <summary>
        /// Reads the whole file into memory and sends it in 128-byte blocks, each tagged with a
        /// two-byte block counter. The progress maximum is fileLen / 128 + 1; a 300-byte file gives
        /// 3, and blocks at offsets 0, 128 and 256 step the bar to 3.
        /// </summary>
        private void programmingProc(string file)
        {
            using (FileStream file1 = new FileStream(file, System.IO.FileMode.Open, FileAccess.Read))
            {
                int fileLen = (int)file1.Length;
                Debug.Write(fileLen.ToString() + "\r\n");
                progressBar1.Value = 0; // sets bar to the start      
                Thread.Sleep(10);       // gives a moment to progress bar to refresh 
                progressBar1.Maximum = (fileLen / 128) + 1;
                List<byte> buff = new List<byte>();
                byte[] dump = new byte[] { 0, 0 };
                byte[] array = new byte[fileLen];
                file1.Read(array, 0, fileLen);
                for (int i = 0; i < fileLen; i += 128)
                {
                    int c = Math.Min(128, fileLen - i);
                    line = new byte[c];
                    Array.Copy(array, i, line, 0, c);

                    // Only the final block can be short. It is filled to 128 bytes with 0x00 for
                    // modules 33 and 34, and with 0xFF otherwise.
                    if (line.Length < 128)
                    {
                        if (evdebexGui.module == 33 || evdebexGui.module == 34)
                        {
                            for (int j = line.Length; j < 128; j++)
                            {
                                buff.Add(0x00);
                            }
                            ret = buff.ToArray();
                            line = cmdUtil.Concat(line, ret);
                        }
                        else
                        {
                            for (int j = line.Length; j < 128; j++)
                            {
                                buff.Add(0xff);
                            }
                            ret = buff.ToArray();
                            line = cmdUtil.Concat(line, ret);
                        }
                    }
                    // The two protocols differ in where the counter sits, before or after the
                    // data, and in which checksum helper is used. Modules 33 and 34 also wait an
                    // extra 250 ms.
                    if (evdebexGui.module == 33 || evdebexGui.module == 34)
                    {

                        s.PortWrite(
                           cmdUtil.CheckSumD(
                               cmdUtil.Concat(
                                  cmdERC2.SendNextDataChunk,
                                       dump,
                                       line)));
                        Thread.Sleep(250);
                    }
                    else
                        s.PortWrite(
                        cmdUtil.CheckSum(
                         cmdUtil.Concat(
                             cmdUtil.pogramFileUploadData,
                                  line,
                                      dump)));
                    Thread.Sleep(150);
                    Debug.Write(returned().Length);
                    // The counter is low byte first. After block 255 is sent with {0xFF, 0}, it
                    // becomes {0, 1}, so 65,536 blocks fit before the high byte wraps.
                    if (dump[0] == 0xFF)
                    {
                        dump[0] = 0;
                        dump[1]++;
                    }
                    else dump[0]++;

                    progressBar1.Value++;
                    Debug.Write(i.ToString() + "\r\n");
                }
            }
        }


        /// <summary>
        /// Module 38, 40 or 41 loads reticle files into reticleFiles. Any other module picks a
        /// folder of .bin files for textBox1.
        /// </summary>
        private void FileSelect_Click(object sender, EventArgs e)
        {
            if (evdebexGui.module == 38 || evdebexGui.module == 40 || evdebexGui.module == 41)
            {
                reticleFiles.Clear();
                reticleFiles = XCoreReticleProgramming.LoadReticles();
            }
            else
            {
                openLocalFile();
            }
        }

        /// <summary>
        /// XOR of every byte, and 0 for an empty array; for example, {0x01, 0x03} gives 0x02.
        /// </summary>
        private byte CheckSumd(byte[] data)
        {
            byte checksum = 0;
            for (int i = 0; i < data.Length; i++)
            {
                checksum = (byte)(checksum ^ data[i]);
            }
            return checksum;
        }
        /// <summary>
        /// The expected reply is computed before sending, as the XOR of the command's bytes from
        /// index 4. Program_Click compares it with the first reply byte.
        /// </summary>
        private byte CheckSumFlag()
        {
            var cmd = CheckForCheckSumFlag;
            byte c = CheckSumd(cmd.Skip(4).ToArray());
            s.PortWrite(cmd);

            return c;
        }
        /// <summary>
        /// For example, a 100-byte chunk gets length byte 104 followed by the four header bytes and
        /// the data. flashingHeader itself is not changed, because the list holds a copy.
        /// </summary>
        private byte[] CreateFlashingCommand(byte[] dataFromFile)
        {
            var buff = new List<byte>();
            buff.AddRange(flashingHeader);
            buff[1] = (byte)(dataFromFile.Length + 4);
            buff.AddRange(dataFromFile.ToList());
            return buff.ToArray();
        }

        /// <summary>
        /// Switches state to Erasing, queues the file's chunks, and sends an erase command sized to
        /// chunk count times DATA_PACKET. Any exception is caught and ignored, leaving state at
        /// Erasing.
        /// </summary>
        private void FlashErase(KeyValuePair<string, int> kvp)
        {
            try
            {
                state = StateMachine.Erasing;
                FileQueue = XCoreReticleProgramming.ExtractFileToQueue(kvp.Key, DATA_PACKET);
                var cmd = XCoreReticleProgramming.ErraceFlashCommand(FileQueue.Count * DATA_PACKET, kvp.Value);
                Checksum = CheckSumd(cmd.Skip(4).ToArray());
                s.PortWrite(cmd);
            }
            catch (System.NullReferenceException) { }
            catch (System.Exception) { }
        }

        /// <summary>
        /// After a one-second wait, polls DataBytes every 150 ms while it is empty, then logs its
        /// second-to-last byte.
        /// </summary>
        private byte[] BurnToFlash()
        {
            s.PortWrite(cmdUtil.burnToFlash);
            Thread.Sleep(1000);
            var burn = s.DataBytes;
            if (burn.Length == 0)
                while (burn.Length == 0)
                {
                    Thread.Sleep(150);
                    burn = s.DataBytes;
                }
            Debug.Write("burn to flash " + burn[burn.Length - 2].ToString() + "\r\n");
            return burn;
        }

        /// <summary>
        /// Sends the status request and retries once if no bytes came back. It returns the
        /// second-to-last reply byte. Any exception, such as indexing a still-empty reply, returns
        /// 3, which StartOtherModulePrograming reports as "Flash Device Failed!".
        /// </summary>
        private byte ProgrmFileStatReq()
        {
            try
            {
                s.PortWrite(cmdUtil.programStatus);
                Thread.Sleep(1000);
                var burn = s.DataBytes;
                if (burn == null || burn.Length == 0)
                {
                    s.PortWrite(cmdUtil.programStatus);
                    Thread.Sleep(1000);
                    burn = s.DataBytes;
                }
                return burn[burn.Length - 2];
            }
            catch
            {
                return 3;
            }
        }

        private byte[] returned()
        {
            return s.DataBytes;
        }

        /// <summary>
        /// Sends a name command only for files whose id leaves remainder 1 when divided by 3 (ids
        /// 1, 4, 7 and so on). The name is the text after the last '\' or ']' and before ".bmp",
        /// cut to 10 characters. For example, "C:\r\x]Cross.bmp" becomes "Cross". Byte 1 is set to
        /// the assembled length plus one before CheckSumD is applied.
        /// </summary>
        private void ReticleNamesLoad()
        {
            if (reticleFiles.Count != 0)
            {
                var listFiles = reticleFiles.Keys.ToList();
                var queueOfFiles = new Queue<string>(listFiles);
                while (queueOfFiles.Count != 0)
                {
                    var file = queueOfFiles.Dequeue();
                    var id = XCoreReticleProgramming.ExtractID(file);
                    if (id % 3 == 1)
                    {
                        // Invoke marshals the LogText change onto the UI thread that owns any
                        // binding.
                        Invoke(new Action(() => LogText += file.Split('\\').LastOrDefault() + Environment.NewLine));
                        string fileName = file.Split('\\', ']').LastOrDefault().Split(new[] { ".bmp" }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
                        Debug.WriteLine(Environment.NewLine + id);
                        Debug.WriteLine(fileName);
                        var name = Encoding.Default.GetBytes(fileName.Take(10).ToArray());
                        var command = cmdUtil.Concat(SetRetTypeNameUploadFile, id, name);
                        command[1] = (byte)(command.Length + 1);
                        command = cmdUtil.CheckSumD(command);
                        s.PortWrite(command);
                        while (s.DataBytes == null) ;
                    }
                }
            }
        }

        /// <summary>
        /// Modules 38 to 41 use the chunked reticle upload below, and every other module goes to
        /// StartOtherModulePrograming. The upload continues only if the reply to the checksum-flag
        /// command starts with its expected XOR.
        /// </summary>
        private void Program_Click(object sender, EventArgs e)
        {
            if (evdebexGui.module == 38 || evdebexGui.module == 39 || evdebexGui.module == 40 || evdebexGui.module == 41)
            {
                Cursor = Cursors.WaitCursor;
                ReticleNamesLoad();
                s.PortWrite(StartReticleUpld);
                var dump = s.DataBytes;

                var checksum = CheckSumFlag();
                s.WaitForBytes(50);
                dump = s.DataBytes;
                if (dump.Length != 0 && dump[0] == checksum)
                {
                    foreach (var reticleFile in reticleFiles)
                    {
                        //progress bar needs to be reset before new cycle 
                        Invoke(new Action(() => progressBar1.Value = 0));
                        Invoke(new Action(() =>
                        {
                            listBox1.Items.Add(reticleFile.Key.Split('\\').LastOrDefault() + Environment.NewLine);
                        }));
                        var id = XCoreReticleProgramming.ExtractID(reticleFile.Key);
                        var file = XCoreReticleProgramming.GenerateBin(reticleFile.Key, id);

                        var queue = XCoreReticleProgramming.ExtractFileToQueue(file, DATA_PACKET);
                       int count = queue.Count;
                        // The erase command's checksum covers bytes after the fourth. It must
                        // match the reply before the first chunk is sent.
                        var cmd = XCoreReticleProgramming.ErraceFlashCommand(file.Length, reticleFile.Value);

                        System.Diagnostics.Debug.WriteLine($"file count {file.Length}");
                        checksum = CheckSumd(cmd.Skip(4).ToArray());
                        s.PortWrite(cmd);
                        s.WaitForBytes(500);
                        while (queue.Count != 0)
                        {

                            dump = s.DataBytes;
                            // On a mismatch, the last command, whether the erase or the previous
                            // chunk, is sent again. The queue is not advanced, so a chunk is
                            // dropped only after a matching reply.
                            if (!(dump != null && dump.Length > 0 && dump[0] == checksum))
                            {
                                Invoke(new Action(() =>
                                {

                                    listBox1.Items.Add("Checksum Error!" + Environment.NewLine);

                                }));
                                s.PortWrite(cmd);
                                s.WaitForBytes(500);
                            }
                            else
                            {
                                dump = null;
                                var f = queue.Dequeue();
                                cmd = CreateFlashingCommand(f);
                                // For a chunk, the expected reply is the XOR of the payload alone,
                                // not of the header.
                                checksum = CheckSumd(f);
                                s.PortWrite(cmd);
                                s.WaitForBytes(500);
                                // Percent done from the chunks left; with 8 chunks and 6
                                // remaining, 100 - 100 * 6 / 8 = 25.
                                Invoke(new Action(() => progressBar1.Value = 100 - 100 * queue.Count / count));
                            }
                        }
                        Invoke(new Action(() => progressBar1.Value = 100));
                        Invoke(new Action(() => listBox1.Items.Add("Ready!" + Environment.NewLine)));
                    }
                    Thread.Sleep(5000);
                    Cursor = Cursors.Default;
                }
            }
            else
            {
                StartOtherModulePrograming();
            }
        }
        /// <summary>
        /// Each entry's Flashing runs on a worker thread and is awaited, so the UI stays responsive
        /// between files. Any exception shows the connection message and moves on to the next
        /// entry. Returning when SendDataLenght yields 0x00 skips the Clear and cursor reset at the
        /// end.
        /// </summary>
        private async void LoadIntoFlash(Dictionary<string, byte[]> fileAddressDictionary)
        {
            foreach (var kvp in fileAddressDictionary)
            {

                try
                {
                    s.IsPortOpened();

                    progressBar1.Value = 0;
                    var dataToSend = XCoreReticleProgramming.SendDataLenght(kvp.Key, kvp.Value);
                    if (dataToSend[0] == 0x00)
                    {
                        return;
                    }

                    await Task.Run(() =>
                    {
                        Flashing(kvp.Key, DATA_PACKET, 50);
                    });
                }

                catch
                {
                    MessageBox.Show("Please make connection!");
                }
            }
            fileAddressDictionary.Clear();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Reads the file in buffSize pieces into buffers prefilled with 0xFF, so a short final
        /// read leaves 0xFF padding. Each command gets length byte count + 4, and the loop stops
        /// when Read returns 0.
        /// </summary>
        private void Flashing(string file, int buffSize, int timeDelay)
        {
            int steps = file.Length / 255 / 100;
            if (steps == 0)
            {
                steps = 1;
            }
            int i = 0;
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                byte length = 0;
                while (true)
                {
                    var flashCmd = new List<byte> { 0xA8, 0x00, 0x13, 0x02 };
                    var fileBuffer = Enumerable.Repeat((byte)0xff, buffSize).ToArray();
                    int count = stream.Read(fileBuffer, 0, fileBuffer.Length);
                    Thread.Sleep(5);
                    length = (byte)(count + 4);
                    if (count < buffSize)
                    {

                    }
                    if (count == 0)
                    {
                        break;
                    }
                    flashCmd[1] = length;
                    flashCmd.AddRange(fileBuffer.ToList());
                    i++;
                    if (i % steps == 0)
                    {
                    }
                }
            }
        }

        #region boardModel

        /// <summary>
        /// Splits the selected text into file names. A line ending in '\n' loses the character
        /// before it, the '\r' that openLocalFile writes, and a final line with no newline is taken
        /// whole. For "a.bin\r\nb.bin", the '\n' at index 6 gives Substring(0, 5) = "a.bin". The
        /// last character then gives Substring(7, 5) = "b.bin".
        /// </summary>
        private void StartOtherModulePrograming()
        {
            // Read file selected in notepad
            string files;
            int start = 0;//icteratin value for starting position in notepad

            string myvar = textBox1.SelectedText;
            int enter = 0;
            int i = start;
            //OPEN LISTED FILES IN NOTEPAD
            for (; i < myvar.Length; i++)
            {
                if (myvar[i] == '\n' || (i + 1 == myvar.Length))
                {

                    if ((i + 1) == myvar.Length && myvar[i] != '\n')
                    {
                        enter = i;
                        files = myvar.Substring(start, (enter - start + 1));
                        programmingProcedure(files);
                        Thread.Sleep(1000);
                        break;
                    }
                    else
                    {
                        enter = i;
                        files = myvar.Substring(start, (enter - start - 1));
                        programmingProcedure(files);
                    }

                    // Together with the loop increment, this skips the first character of the next
                    // line. start still points at it, so the next Substring begins there.
                    i++;
                    start = enter + 1;
                    Thread.Sleep(1000);
                }
            }
            // Shows one box per status byte in the order the files were sent. An unlisted value
            // shows an empty box, and modules 33 and 34 add no statuses.
            int index = 0;
            foreach (byte b in statusProgrammSuccess)
            {
                string message = "";
                switch (b)
                {
                    case 0x00:
                        message += index + ": Programming Succeeded!\n";
                        break;
                    case 0x01:
                        message += index + ": CRC fail!\n";
                        break;
                    case 0x02:
                        message += index + ": No free space!\n";
                        break;
                    case 0x03:
                        message += index + ": Flash Device Failed!\n";
                        break;
                    default:
                        break;
                }
                MessageBox.Show(message);
                index++;
            }
            statusProgrammSuccess.Clear();

            MessageBox.Show("Please, restart device and make step 3!", "Status", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

        }

        /// <summary>
        /// Modules 33 and 34 start an upload and send the blocks directly. Other modules switch to
        /// operational and then maintenance, announce the file length, send the blocks, burn to
        /// flash, and record the status reply.
        /// </summary>
        private void programmingProcedure(string open)
        {

            if (evdebexGui.module == 33 || evdebexGui.module == 34)
            {

                s.PortWrite(cmdUtil.CheckSumD(cmdERC2.StartUploadData));
                Thread.Sleep(250);
                programmingProc(folderName + "\\" + open);
            }
            else
            {
                s.PortWrite(cmdUtil.operational);
                Thread.Sleep(250);
                s.PortWrite(cmdUtil.maintenance);
                Thread.Sleep(250);
                StartProgrammingFileMode(folderName + "\\" + open);
                programmingProc(folderName + "\\" + open);
                BurnToFlash();
                Thread.Sleep(250);
                statusProgrammSuccess.Add(ProgrmFileStatReq());
            }
        }
        #endregion
        // Delete Reticles
        private void DeleteAllRet_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // For modules 38, 40 and 41, the reticle delete command is sent and the reply awaited.
            if (evdebexGui.module == 38 || evdebexGui.module == 40 || evdebexGui.module == 41)
            {
                s.PortWrite(DeleteAllreticles);
                s.WaitForBytes(1000);
            }

            // This is a separate if, not an else-if. Every module other than 33 and 34, including
            // 38, 40 and 41, also gets the maintenance and delete commands.
            if (evdebexGui.module == 33 || evdebexGui.module == 34)
            {
                s.PortWrite(cmdUtil.CheckSumD(cmdERC2.DeleteAllReticles));
                Thread.Sleep(250);
            }
            else
            {
                s.PortWrite(cmdUtil.maintenance);
                Thread.Sleep(200);
                s.PortWrite(cmdUtil.deleteAllreticles);
            }

            Cursor = Cursors.Default;
            MessageBox.Show("Please, restart device!", "Status", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        private void Programming_Load(object sender, EventArgs e)
        {
            InitFunc();
        }

        /// <summary>
        /// Re-enables and starts the parent form's timer1 when this form closes.
        /// </summary>
        private void Programming_FormClosing(object sender, FormClosingEventArgs e)
        {
            evdebexGui.timer1.Enabled = true;
            evdebexGui.timer1.Start();
        }

        /// <summary>
        /// Not offered for modules 33 and 34. For the others, each of reticles 0 to 14 is selected
        /// and has its position sent and then saved. The one-second pauses add up to about 45
        /// seconds on the UI thread.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (evdebexGui.module == 33 || evdebexGui.module == 34)
            {
                MessageBox.Show("Not Applicable for this device!", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                Cursor = Cursors.WaitCursor;
                s.PortWrite(cmdUtil.maintenance);
                byte index = 0x00;
                for (int i = 0; i < 15; i++, index++)
                {
                    s.PortWrite(cmdUtil.CheckSum(cmdUtil.Concat(cmdUtil.setreticleNumber, index)));
                    Thread.Sleep(1000);
                    s.PortWrite(cmdUtil.sendPosition);
                    Thread.Sleep(1000);
                    s.PortWrite(cmdUtil.savePosistion);
                    Thread.Sleep(1000);
                    Debug.Write(index.ToString());
                }
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs for every module without a module check. For reticles 0 to 14, each is selected,
        /// centred and saved. The pauses total 15 × 1.9 s = 28.5 seconds.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            s.PortWrite(cmdUtil.maintenance);
            byte index = 0x0;
            for (int i = 0; i < 15; i++)
            {
                s.PortWrite(cmdUtil.CheckSum(cmdUtil.Concat(cmdUtil.setreticleNumber, index)));
                Thread.Sleep(700);
                s.PortWrite(cmdUtil.CheckSumD(cmdUtil.setReticleCenter));
                Thread.Sleep(700);
                s.PortWrite(cmdUtil.savePosistion);
                Thread.Sleep(500);
                Debug.Write(index.ToString());
                index++;
            }
            Cursor = Cursors.Default;
        }
    }
}
