/*
 * A desktop client for a USB counter device reached through CH375DLL. timer2 polls the device
 * every 2 s through GetInfo, which sends a 64-byte request framed with a CRC16 and parses the
 * 64-byte reply into fields. timer1 copies those fields into the controls every 10 ms. Buttons
 * start the other device exchanges: thdDownSet writes the settings, thdDownData exports cached
 * rows to per-day CSV files, ClrCache clears the cache, and EnableReImport resets the export
 * position. All device access is serialized by the OnSet flag through Interlocked.Exchange. Worker
 * threads report only through SysMsg and the progress field, which the UI timer drains.
 * ChangeLanguage swaps every visible text and message string, and the chosen language is persisted
 * through Config.
 */
using Skin.SkinFrom;
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Media;
using System.Net.Sockets;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using ZenviTo.Properties;

namespace ZenviTo
{
    public partial class MainForm : SkinFrom
    {
        /// <summary>
        /// ImportReadPos wraps modulo this value after each export batch. For example, position 748
        /// plus 5 processed rows gives 753, which becomes 2.
        /// </summary>
        private const int CACHEPOS_MAX = 751;
        /// <summary>
        /// These defaults are the Chinese texts. ChangeLanguage overwrites every MSG_ field in both
        /// of its branches, so a new message needs an entry in each branch as well as here.
        /// </summary>
        private string MSG_OpenUSb_Fail = "打开Usb端口失败！";
        private string MSG_StartDownload = "开始下载缓存数据";
        private string MSG_DateFormatErr = "日期错误:";
        private string MSG_NotFindDevice = "没有找到设备！";
        private string MSG_SaveFileFail = "保存文件失败！";
        private string MSG_ExportCannotWrite = "导出文件占用无法写入。";
        private string MSG_ISCacheEnd = "已经到缓存结尾";
        private string MSG_ExportEndInfo = "【导出完成！】  合格数据:{0} 条 不合格数据:{1} 条";
        private string MSG_QuerySuccess = "查询成功！";
        private string MSG_QueryFail = "查询失败！";
        private string MSG_SaveInertverNotSelected = "保存间隔未选择";
        private string MSG_ProbeSpeedNotSelected = "检测速度未选择";
        private string MSG_WorkTimeEmpoly = "工作时间未填写";
        private string MSG_SystemDatetTime = "系统时间:{0:yyyy-MM-dd HH:mm:ss}";
        private string MSG_USBOK = "USB连接正常";
        private string MSG_CurrDevSN = "当前设备SN:{0:X}";
        private string MSG_USBNoConn = "USB未连接";
        private string MSG_ClrAlert1 = "清空数据将造成数据存永丢失!!!\r\n是否继续清空?";
        private string MSG_ClrAlert2 = "\r\n清空数据将造成数据存永丢失!!!\r\n是否继续清空?";
        private string MSG_ClrTital1 = "确认";
        private string MSG_ClrTital2 = "再次确认";
        private string MSG_ClrMsg2 = "清除缓存前需要先读取配置";
        private string MSG_CacheCleanning = "清除缓存......";
        private string MSG_CLrExporting = "清空导出记录.....";
        private string MSG_EndSet = "【完成设置！】************";
        private string MSG_SetFail = "设置失败！";
        private string MSG_DownloadParameter = "下载参数......";
        private string MSG_CleanSuccess = "清除成功！";
        private string MSG_CleanFail = "清除失败！";
        private string MSG_ExportDirName = "导出";
        private bool IsLoad = false;
        /// <summary>
        /// Host, Port and Page are filled only by CheckUrl from a parsed URI.
        /// </summary>
        private string Host = "";
        private int Port = 0;
        private string Page = "";

        /// <summary>
        /// The device's export read position. GetInfo reloads it from reply bytes 29–30,
        /// thdDownData advances it per batch, and the 0x30 frame sends it back to the device.
        /// </summary>
        public int ImportReadPos { get; set; } = 0;

        /// <summary>
        /// The count of rows exported so far. It comes from reply bytes 31–32, grows by the rows
        /// thdDownData writes, and timer1 shows it in txtReadCache.
        /// </summary>
        public int ImportReadLen { get; set; } = 0;

        /// <summary>
        /// A shared request buffer that each device routine reallocates. Only one routine fills it
        /// at a time, because each one holds OnSet while using it.
        /// </summary>
        private byte[] btSendDataBuf = null;
        /// <summary>
        /// Set to values from 0 to 100 by the worker routines. timer1 clamps it and copies it into
        /// progressBar1.
        /// </summary>
        private int progress = 0;
        /// <summary>
        /// A 0/1 lock for the USB device. GetInfo gives up when it is already 1, while the other
        /// device routines spin until they get it. Every path that sets it to 1 resets it to 0
        /// before returning.
        /// </summary>
        private int OnSet = 0;
        private int currHidIndex = 0;
        /// <summary>
        /// Set by timer2 from CH375GetTestCurrIndex. A negative value means no device. Each routine
        /// copies it into a local index once at the start, so a later poll cannot change the device
        /// mid-exchange.
        /// </summary>
        private int currDevIndex = 0;
        /// <summary>
        /// Built from reply bytes 4–7, low byte first. It stays 0 until a read succeeds, and
        /// btClrCache_Click refuses to run while it is 0.
        /// </summary>
        private uint currSN = 0;
        /// <summary>
        /// timer1 copies the device fields into the editors only while canupdata and readeddata are
        /// both true. It then clears canupdata, so later polls do not overwrite what the user is
        /// typing.
        /// </summary>
        private bool canupdata = false;
        private bool readeddata = false;
        /// <summary>
        /// These fields hold the settings as GetInfo last read them, or as btOK_Click copied them
        /// from the form before thdDownSet sends them.
        /// </summary>
        private int Speed = 0;
        /// <summary>
        /// A combobox index rather than seconds. It is sent and received as two bytes, low byte
        /// first.
        /// </summary>
        private int SaveSpaceTime = 0;
        /// <summary>
        /// cbChangeSV is the flag to send, and ChangeSave is the value read back from reply byte
        /// 15. The checkbox is ticked only when ChangeSave equals 1.
        /// </summary>
        private bool cbChangeSV = false;
        private int ChangeSave = 0;
        private int worktime_shour = 0;
        private int worktime_sminute = 0;
        private int worktime_ehour = 0;
        private int worktime_eminute = 0;
        private int vesion1 = 0;
        private int vesion2 = 0;
        private int vesion3 = 0;
        /// <summary>
        /// -1 means no link: timer1 sets it to -1 whenever UsbIsLink is false, and GetInfo sets it
        /// from reply bytes 23–24. thdDownData derives its progress step from this value.
        /// </summary>
        private int CacheLen = -1;
        private int currReadPos = 0;
        private int currWritePos = 0;
        /// <summary>
        /// Gates polling in timer2. It starts true and is set true again when Windows reports a
        /// device-node change.
        /// </summary>
        private bool CanCheck = true;
        /// <summary>
        /// True while a settings write or an export runs. OnFinish clears it, and thdDownData also
        /// clears it at the end.
        /// </summary>
        private bool OnDownload = false;

        /// <summary>
        /// Reads ProductVersion from the file version info of the running assembly and prefixes it
        /// with "Ver ". The result is appended to the window title.
        /// </summary>
        private string GetVersionString()
        {
            Assembly myAssembly;
            myAssembly = Assembly.GetExecutingAssembly();
            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(myAssembly.Location);
            return string.Format("Ver {0}", myFileVersionInfo.ProductVersion);
        }

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Written by GetInfo and timer2, and read by timer1 to choose the status text and colour.
        /// </summary>
        bool UsbIsLink { get; set; }
        private void btCancel_Click(object sender, EventArgs e)
        {
            // Closes the form with a Cancel result.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            this.Text = this.Text + "--" + GetVersionString();
            IsLoad = false;
            // The config must be loaded before SelectedIndex is set, because setting it raises
            // cmbLanguage_SelectedIndexChanged, which applies the language and saves
            // Config.AppConfig again.
            Config.AppConfig = Config.LoadConfig();
            cmbLanguage.SelectedIndex = Config.AppConfig.Language;
            IsLoad = true;
        }

        private bool CheckUrl(string url)
        {
            try
            {
                Uri bs = new Uri(url);
                Host = bs.Host;
                Port = bs.Port;
                Page = bs.AbsolutePath;
                string info = string.Format("远程主机:{0}", Host);

                SysMsg.AddMsg(info);
                info = string.Format("端口:{0}  路径:{1}", Port, Page);
                SysMsg.AddMsg(info);

                if (Port > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                System.SysMsg.AddMsg(ex.Message);
            }
            return false;
        }


        /// <summary>
        /// Worker threads call this method, so the control changes are marshalled to the UI thread
        /// with Invoke. Invoke waits until they run. The method re-enables the four action buttons
        /// and clears OnDownload.
        /// </summary>
        void OnFinish()
        {                
            this.Invoke(new MethodInvoker(delegate ()
            {                         
                btUpdate.Enabled = true;
                btOK.Enabled = true;
                btClrCache.Enabled = true;
                DownloadData.Enabled = true;
                OnDownload = false;   
            }));
        }

        public int CACHE_MAX { get; private set; }

        /// <summary>
        /// Runs on a thread-pool thread. It builds the settings frame: byte 0 is 0x11, byte 1 the
        /// speed index, bytes 2–3 the save interval index (low byte first), bytes 4–7 the start and
        /// end hour and minute, byte 8 the dynamic-save flag, byte 9 0xAA, and bytes 10–16 the
        /// device date and time. Success requires CH375WriteRead to return true and the reply to
        /// start with 0x11.
        /// </summary>
        private void thdDownSet()
        {
            int index = currDevIndex;
			
            if (index < 0)
            {
                OnFinish();
                SysMsg.AddMsg(MSG_NotFindDevice);
                return;
            }
			
            while (Interlocked.Exchange(ref OnSet, 1) == 1) ;
            if (!CH375DLL.CH375OpenDevice(index))
            {
                SysMsg.AddMsg(MSG_OpenUSb_Fail);
                Interlocked.Exchange(ref OnSet, 0);
                OnFinish();
                return;
            }

            progress = 10;
            SysMsg.AddMsg(MSG_DownloadParameter);

            int i = 0;
            btSendDataBuf = new byte[64];
            btSendDataBuf[i++] = 0x11;
            btSendDataBuf[i++] = (byte)Speed;
            btSendDataBuf[i++] = (byte)(SaveSpaceTime);
            btSendDataBuf[i++] = (byte)(SaveSpaceTime >> 8);

            // Each value is cast to a byte. For example, a typed hour of 300 is sent as 44,
            // because btOK_Click checks only that the box is non-empty.
            btSendDataBuf[i++] = (byte)worktime_shour;
            btSendDataBuf[i++] = (byte)worktime_sminute;
            btSendDataBuf[i++] = (byte)worktime_ehour;
            btSendDataBuf[i++] = (byte)worktime_eminute;
            btSendDataBuf[i++] = (byte)(cbChangeSV ? 1 : 0);

            btSendDataBuf[i++] = 0xAA;

            // Only two year digits are sent: 2024 becomes 24. GetInfo adds 2000 back when reading.
            btSendDataBuf[i++] = (byte)(devDt.Year % 100);
            btSendDataBuf[i++] = (byte)(devDt.Month);
            btSendDataBuf[i++] = (byte)(devDt.Day);
            btSendDataBuf[i++] = (byte)(devDt.Hour);
            btSendDataBuf[i++] = (byte)(devDt.Minute);
            btSendDataBuf[i++] = (byte)(devDt.Second);
            // DayOfWeek is cast directly, so Sunday is sent as 0 and Saturday as 6.
            btSendDataBuf[i++] = (byte)(devDt.DayOfWeek);
            // The CRC covers the first 62 bytes and is stored low byte first in the last two.
            // Every request here uses this framing, and GetInfo and thdDownData check replies the
            // same way.
            ushort uk = CRC.CRC16(btSendDataBuf, (ushort)(btSendDataBuf.Length - 2));
            btSendDataBuf[btSendDataBuf.Length - 2] = (byte)(uk);
            btSendDataBuf[btSendDataBuf.Length - 1] = (byte)((uk >> 8) & 0xff);
            byte[] readdata = new byte[64];
            int exportLen = btSendDataBuf.Length;
            bool setok = CH375DLL.CH375WriteRead(index, ref btSendDataBuf[0], ref readdata[0], ref exportLen);
            CH375DLL.CH375CloseDevice(index);
            if (readdata != null)
            {
                setok = setok && readdata[0] == 0x11;
            }

            progress = 100;
            SoundPlayer player = new SoundPlayer(Resources.wav_beep);
            // PlaySync blocks this worker thread until the beep ends, so OnSet is released only
            // after the sound.
            player.PlaySync();
            SysMsg.AddMsg(setok ? MSG_EndSet : MSG_SetFail);
            Interlocked.Exchange(ref OnSet, 0);
            OnFinish();
        }

        /// <summary>
        /// 验证IP地址是否正确
        /// </summary>
        /// <param name="ip">ip地址</param>
        /// <returns>判断结果</returns>
        public bool IsValidIP(string ip)
        {
            //验证是否为IPv4地址
            if (System.Text.RegularExpressions.Regex.IsMatch(ip, @"[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}"))
            {
                string[] ips = ip.Split('.');
                if (ips.Length == 4 || ips.Length == 6)
                {
                    if (int.Parse(ips[0]) < 256 && int.Parse(ips[1]) < 256 & int.Parse(ips[2]) < 256 & int.Parse(ips[3]) < 256)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Validates the form, disables the action buttons and copies the control values into the
        /// fields thdDownSet reads. It sets OnDownload before queuing the worker, so a poll cannot
        /// overwrite those fields first.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            if (cmbSaveSpaceTime.SelectedIndex < 0)
            {
                MessageBox.Show(MSG_SaveInertverNotSelected);
                return;
            }
           
            if (cmbSpeed.SelectedIndex < 0)
            {
                MessageBox.Show(MSG_ProbeSpeedNotSelected);
                return;
            }

            // Only emptiness is checked here. The ranges of the hours and minutes are not checked.
            if (string.IsNullOrEmpty(txtWordTimeSH.Text) ||
                string.IsNullOrEmpty(txtWordTimeSM.Text) ||
                string.IsNullOrEmpty(txtWordTimeEH.Text) ||
                string.IsNullOrEmpty(txtWordTimeEM.Text))
            {
                MessageBox.Show(MSG_WorkTimeEmpoly);
                return;
            }
            btUpdate.Enabled = false;
            btOK.Enabled = false;
            btClrCache.Enabled = false;
            DownloadData.Enabled = false;
            // A box holding "08" stores 8. Text that fails TryParse, such as "ab", leaves the
            // previous field value unchanged.
            int ii = 0;
            // The list position is sent, not a duration: "1分钟" is item 2, so 2 is sent.
            SaveSpaceTime = this.cmbSaveSpaceTime.SelectedIndex;
            Speed = this.cmbSpeed.SelectedIndex;
            devDt = dtDevDateTime.Value;
            if (int.TryParse(this.txtWordTimeSH.Text, out ii))
                worktime_shour = ii;
            if (int.TryParse(this.txtWordTimeSM.Text, out ii))
                worktime_sminute = ii;
            if (int.TryParse(this.txtWordTimeEH.Text, out ii))
                worktime_ehour = ii;
            if (int.TryParse(this.txtWordTimeEM.Text, out ii))
                worktime_eminute = ii;

            cbChangeSV = this.cbChangeSave.Checked;
            OnDownload = true;
            ThreadPool.QueueUserWorkItem(delegate (object obj)
            {
                thdDownSet();
            });

        }

        /// <summary>
        /// Runs on the UI thread every 10 ms. It appends any pending SysMsg text and mirrors the
        /// fields that worker threads and GetInfo write.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            string msg = SysMsg.GetMsg();
            if (!string.IsNullOrEmpty(msg))
            {
                // Moving the caret to the end and then setting SelectedText appends the message
                // without replacing the existing text.
                txtMsg.SelectionStart = txtMsg.Text.Length;
                txtMsg.SelectedText = msg;
            }
            txtReadCache.Text = ImportReadLen.ToString();
            lbCurrTime.Text = string.Format(MSG_SystemDatetTime, DateTime.Now);
            if(UsbIsLink)
            {
                lbState.ForeColor = Color.Green;
                lbState.Text = MSG_USBOK;
                lbIDs.Text = string.Format(MSG_CurrDevSN, currSN);
                txtCacheLen.Text = CacheLen.ToString();
                // This block runs only once after each request for a refresh, because canupdata is
                // cleared at its start.
                if (canupdata && readeddata)
                {
                    canupdata = false;
                    txtWordTimeSH.Text = worktime_shour.ToString();
                    txtWordTimeSM.Text = worktime_sminute.ToString();
                    txtWordTimeEH.Text = worktime_ehour.ToString();
                    txtWordTimeEM.Text = worktime_eminute.ToString();
                    // Indexes at or beyond the list size fall back to 0. After ChangeLanguage the
                    // list has eight entries, so a device value of 10 shows as the first item.
                    cmbSaveSpaceTime.SelectedIndex = SaveSpaceTime < cmbSaveSpaceTime.Items.Count ? SaveSpaceTime : 0;
                    cmbSpeed.SelectedIndex = Speed;
                    txtSn.Text = string.Format("{0:X}", currSN);
                    txtVer.Text = string.Format("{0}.{1}.{2}", vesion1, vesion2, vesion3);
                    cbChangeSave.Checked = ChangeSave == 1;
                    dtDevDateTime.Value = devDt;
                }
            }
            else
            {
                // With no link, the status turns red. txtCacheLen is not touched in this branch,
                // so it keeps its last text.
                CacheLen = -1;
                lbState.ForeColor = Color.Red;
                lbState.Text = MSG_USBNoConn;
            }
            
            // thdDownData keeps adding pgstep, so the sum can pass 100. ProgressBar.Value throws
            // for values above Maximum, which defaults to 100.
            if (progress > 100) progress = 100;
            progressBar1.Value = progress;


        }

        /// <summary>
        /// Called on the UI thread by timer2 and btUpdate_Click_1. It sends a frame that is all
        /// zeros except command 0x10 and the CRC. Unlike the other routines, it returns at once
        /// when OnSet is held, so a poll never blocks the UI behind a running exchange.
        /// </summary>
        private void GetInfo()
        {
            int index = currDevIndex;

            if (index < 0)
            {
                return;
            }
            if (Interlocked.Exchange(ref OnSet, 1) == 1)
                return;
            if (!CH375DLL.CH375OpenDevice(index))
            {
                SysMsg.AddMsg(MSG_OpenUSb_Fail);
                Interlocked.Exchange(ref OnSet, 0);
                UsbIsLink = false;
                return;
            }

            btSendDataBuf = new byte[64];
            btSendDataBuf[0] = 0x10;
            ushort uk = CRC.CRC16(btSendDataBuf, (ushort)(btSendDataBuf.Length - 2));
            btSendDataBuf[btSendDataBuf.Length - 2] = (byte)(uk);
            btSendDataBuf[btSendDataBuf.Length - 1] = (byte)((uk >> 8) & 0xff);
            byte[] readdata = new byte[64];
            int exportLen = 64;
            bool rc = CH375DLL.CH375WriteRead(index, ref btSendDataBuf[0], ref readdata[0], ref exportLen);
            CH375DLL.CH375CloseDevice(index);
            // The link counts as up whenever the exchange returns all 64 bytes. The fields are
            // overwritten only if the reply CRC also matches, so a corrupt reply leaves the
            // previous values in place.
            if (rc && exportLen == 64)
            {
                UsbIsLink = true;
                uk = CRC.CRC16(readdata, (ushort)(readdata.Length - 2));
                int checkval = readdata[readdata.Length - 2] | (readdata[readdata.Length - 1] << 8);
                if (uk == checkval)
                {
                    {
                        readeddata = true;
                        // Reply layout: bytes 1–3 version, 4–7 serial number, 8 speed, 9–10 save
                        // interval, 11–14 work times, 15 dynamic save, 16–22 date, time and
                        // weekday, 23–24 cache length, 25–26 read position, 27–28 write position,
                        // 29–32 export position and count. Multi-byte values are stored low byte
                        // first.
                        vesion1 = readdata[1];
                        vesion2 = readdata[2];
                        vesion3 = readdata[3];
                        // For example, bytes 0x78, 0x56, 0x34, 0x12 give 0x12345678, which the
                        // form shows as "12345678".
                        currSN = (uint)(readdata[4] | (readdata[5] << 8) | (readdata[6] << 16) | (readdata[7] << 24));
                        Speed = readdata[8];
                        SaveSpaceTime = readdata[9] | (readdata[10] << 8);
                        worktime_shour = readdata[11];
                        worktime_sminute = readdata[12];
                        worktime_ehour = readdata[13];
                        worktime_eminute = readdata[14];
                        ChangeSave = readdata[15];

                        // Out-of-range parts are replaced so the DateTime constructor cannot
                        // throw. Month 0 or 13 becomes 1. A day past the month's length becomes 1:
                        // year byte 23, month 2, day 30 becomes 2023-02-01. An hour above 23 or a
                        // minute or second above 59 becomes 0.
                        if (readdata[17] > 12 || readdata[17] < 1)
                            readdata[17] = 1;
                        if (readdata[18] > DateTime.DaysInMonth(2000 + readdata[16], readdata[17]) || readdata[18] < 1)
                            readdata[18] = 1;
                        if (readdata[19] > 23)
                            readdata[19] = 0;
                        if (readdata[20] > 59)
                            readdata[20] = 0;
                        if (readdata[21] > 59)
                            readdata[21] = 0;
                        devDt = new DateTime(2000 + readdata[16], readdata[17], readdata[18], readdata[19], readdata[20], readdata[21]);
                        int weekday = readdata[22];
                        CacheLen = readdata[23] | (readdata[24] << 8);
                        currReadPos = readdata[25] | (readdata[26] << 8);
                        currWritePos = readdata[27] | (readdata[28] << 8);
                        //导入相关
                        ImportReadPos = readdata[29] | (readdata[30] << 8);
                        ImportReadLen = readdata[31] | (readdata[32] << 8);
                    }
                }
            }
            // Released on every path after the lock was taken. When opening the device fails, the
            // lock is released earlier.
            Interlocked.Exchange(ref OnSet, 0);
        }

        /// <summary>
        /// Polls every 2 s for the device with the two IDs shown. It skips GetInfo while an export
        /// runs, because the export changes ImportReadPos and ImportReadLen itself, and a poll
        /// would overwrite them. A write of the settings also sets OnDownload, so that a poll does
        /// not overwrite the fields btOK_Click filled.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if(CanCheck)
            {
                currDevIndex = CH375DLL.CH375GetTestCurrIndex(6790, 21878);
                if (currDevIndex >= 0)
                {
                    if (!OnDownload)
                        GetInfo();
                }
                else
                    UsbIsLink = false;
            }
        }
        
        /// <summary>
        /// CRC-16 (xmodem)，计算见CRC.CRC16
        /// </summary>
        short crc_xmodem_caculate(byte[] ptr, int count)
        {
            return (short)CRC.CRC16(ptr, (ushort)count);
        }

        private void label19_Click(object sender, EventArgs e)
        {
            // Clears only the on-screen message box.
            txtMsg.Clear();
        }

        private void btGetCurrDateTime_Click(object sender, EventArgs e)
        {
            dtDevDateTime.Value = DateTime.Now;
        }

        private void DownloadData_Click(object sender, EventArgs e)
        {
            // btClrCache stays enabled here. OnFinish later re-enables all four buttons.
            btUpdate.Enabled = false;
            btOK.Enabled = false;
            DownloadData.Enabled = false;
            ThreadPool.QueueUserWorkItem(delegate (object obj)
            {
                thdDownData();
            });
        }

        /// <summary>
        /// Runs on a thread-pool thread and loops in batches. Each pass asks for rows at
        /// ImportReadPos, writes them to CSV files, and then sends a 0x30 frame with the new
        /// position and count so the device keeps the progress. The loop ends when the device
        /// cannot be opened, an exchange fails, a file cannot be written, or the reply sets its end
        /// flag.
        /// </summary>
        private void thdDownData()
        {
            int index = currDevIndex;

            if (index < 0)
            {
                SysMsg.AddMsg(MSG_NotFindDevice);
                OnFinish();
                return;
            }
            
            while (Interlocked.Exchange(ref OnSet, 1) == 1) ;
            if (!CH375DLL.CH375OpenDevice(index))
            {
                SysMsg.AddMsg(MSG_OpenUSb_Fail);
                Interlocked.Exchange(ref OnSet, 0);
                OnFinish();

                return;
            }
            OnDownload = true;
            progress = 10;
            SysMsg.AddMsg(MSG_StartDownload);
            int ii = 0;
            int ij = 0;
            btSendDataBuf = new byte[64];
            // Shares 70 progress points among about CacheLen/5 batches. CacheLen 100 gives 20
            // batches and a step of 3. A CacheLen below 5 (including -1) or above 350 gives a step
            // of 0.
            int pgstep = CacheLen / 5;

            if (pgstep > 0) 
                pgstep = 70 / (CacheLen / 5);

            CH375DLL.CH375SetTimeout(index, 300, 300);

            // The device is opened and closed around each single exchange inside the loop.
            while (true)
            {
                Array.Clear(btSendDataBuf, 0, btSendDataBuf.Length);
                btSendDataBuf[0] = 0x20;
                btSendDataBuf[1] = (byte)ImportReadPos;
                btSendDataBuf[2] = (byte)(ImportReadPos >> 8);
                // Asks for 5 rows per batch, the same 5 that the progress step divides by.
                btSendDataBuf[3] = 5;
                bool beWriteErr = false;
                ushort uk = CRC.CRC16(btSendDataBuf, (ushort)(btSendDataBuf.Length - 2));
                btSendDataBuf[btSendDataBuf.Length - 2] = (byte)(uk);
                btSendDataBuf[btSendDataBuf.Length - 1] = (byte)((uk >> 8) & 0xff);
                byte[] readdata = new byte[64];
                int exportLen = btSendDataBuf.Length;

                if (!CH375DLL.CH375OpenDevice(index))
                {
                    break;
                }
                bool b = CH375DLL.CH375WriteRead(index, ref btSendDataBuf[0], ref readdata[0], ref exportLen);
                CH375DLL.CH375CloseDevice(index);
                // Rows are parsed only when the exchange succeeded, the CRC matches and the reply
                // echoes 0x20. Otherwise, if the exchange itself succeeded, the loop sends the
                // same request again.
                uk = CRC.CRC16(readdata, (ushort)(readdata.Length - 2));
                int ri = readdata[readdata.Length - 2] | (readdata[readdata.Length - 1] << 8);
                if (!b)
                {
                    break;
                }


                if (b && (uk == ri) && readdata[0] == 0x20)
                {
                    uint readSN = (uint)(readdata[1] | (readdata[2] << 8) | (readdata[3] << 16) | (readdata[4] << 24));
                    int nextReadPos = readdata[5] | (readdata[6] << 8);
                    bool isCacheEnd = readdata[7] == 1;
                    int cacheLen = readdata[8];
                    // Rows are read at offset 1 + rowStartPos, so the first 9-byte row spans bytes
                    // 9–17 and the second bytes 18–26. Five rows end at byte 53, before the CRC.
                    int rowStartPos = 8;
                    int curr_row_cnt = 0;
                    int curr_bad_cnt = 0;
                    for (int i = 0; i < cacheLen; ++i)
                    {
                        // Row layout: byte 0 is the two-digit year, byte 1 holds the month in its
                        // low nibble and the low four bits of the seconds in its high nibble, and
                        // byte 2 holds the day in its low 5 bits and seconds bits 4–5 in its top
                        // two bits. Byte 3 is the minute and byte 4 the hour. For example, byte 1
                        // = 0xB3 and byte 2 = 0xC5 give month 3, day 5 and second 48|11 = 59.
                        int y = readdata[1 + rowStartPos];
                        int m = readdata[1 + rowStartPos + 1] & 0x0f;
                        int d = readdata[1 + rowStartPos + 2] & 0x1F;
                        int ss = (readdata[1 + rowStartPos + 2] & 0xC0) >> 2;
                        ss |= (readdata[1 + rowStartPos + 1] >> 4);
                        int mm = readdata[1 + rowStartPos + 3];
                        int hh = readdata[1 + rowStartPos + 4];
                        // The string is parsed with the current culture. An impossible date, such
                        // as month 13 or day 31 in April, fails the parse and counts as a bad row.
                        string dtStr = string.Format("20{0:D02}-{1:D02}-{2:D02} {3}:{4}:{5}",
                            y, m, d, hh, mm, ss);
                        DateTime curr_dt;
                        if (!DateTime.TryParse(dtStr, out curr_dt))
                        {
                            SysMsg.AddMsg(MSG_DateFormatErr + dtStr);
                            rowStartPos += 9;
                            ++ij;
                            ++curr_bad_cnt;
                            continue;
                        }
                        // The In and Out counts are two bytes each, low byte first.
                        int inCount = readdata[1 + rowStartPos + 5] | (readdata[1 + rowStartPos + 6] << 8);
                        int outCount = readdata[1 + rowStartPos + 7] | (readdata[1 + rowStartPos + 8] << 8);
                        rowStartPos += 9;
                        // The folder sits beside the executable and is named by MSG_ExportDirName,
                        // so each language exports to its own folder. btOpenExport_Click builds
                        // the same path.
                        string currpath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), MSG_ExportDirName);
                        if (!Directory.Exists(currpath))
                            Directory.CreateDirectory(currpath);
                        // For example, serial 0x1A2B and a row dated 2024-03-05 go to
                        // "00001A2B_20240305.csv". Rows from different days land in different
                        // files, and the header is written only when a file is first created.
                        string currfile = string.Format(@"{0}\{1:X08}_{2:yyyyMMdd}.csv", currpath, readSN, curr_dt);
                        string write_str = string.Format("{0:yyyy-MM-dd HH:mm:ss},{1},{2}\r\n", curr_dt, inCount, outCount);
                        try
                        {
                            if(!File.Exists(currfile))
                                File.AppendAllText(currfile, "datetime,In,Out\r\n");
                            File.AppendAllText(currfile, write_str);
                            ++curr_row_cnt;
                        }
                        catch (Exception e)
                        {
                            // Stops the row loop. The rest of the batch stays uncounted, and the
                            // outer loop ends after the position is reported to the device.
                            beWriteErr = true;
                            SysMsg.AddMsg(MSG_SaveFileFail + e.Message);
                            break;//文件无法写入
                        }

                        ++ii;
                    }
                    // Rows written and rows with a bad date move the position on; only written rows
                    // count as exported. A row that failed to write is requested again next time.
                    ImportReadLen += curr_row_cnt;
                    ImportReadPos += curr_row_cnt + curr_bad_cnt;

                    if (ImportReadPos >= CACHEPOS_MAX)
                    {
                        ImportReadPos %= CACHEPOS_MAX;
                    }
                    // Frame 0x30 carries the new position in bytes 1–2 and the exported count in
                    // bytes 3–4. EnableReImport sends the same frame with a count of 0.
                    Array.Clear(btSendDataBuf, 0, btSendDataBuf.Length);
                    btSendDataBuf[0] = 0x30;
                    btSendDataBuf[1] = (byte)ImportReadPos;
                    btSendDataBuf[2] = (byte)(ImportReadPos >> 8);
                    btSendDataBuf[3] = (byte)ImportReadLen;
                    btSendDataBuf[4] = (byte)(ImportReadLen >> 8);

                    uk = CRC.CRC16(btSendDataBuf, (ushort)(btSendDataBuf.Length - 2));
                    btSendDataBuf[btSendDataBuf.Length - 2] = (byte)(uk);
                    btSendDataBuf[btSendDataBuf.Length - 1] = (byte)((uk >> 8) & 0xff);
                    if (!CH375DLL.CH375OpenDevice(index))
                    {
                        break;
                    }
                    b = CH375DLL.CH375WriteRead(index, ref btSendDataBuf[0], ref readdata[0], ref exportLen);
                    progress += pgstep;
                    CH375DLL.CH375CloseDevice(index);
                    if (beWriteErr)
                    {
                        SysMsg.AddMsg(MSG_ExportCannotWrite);
                        break;
                    }

                    if (isCacheEnd)
                    {
                        SysMsg.AddMsg(MSG_ISCacheEnd);
                        break;
                    }
                    // Spins for about 2 ms before the next batch request.
                    DateTime dt1 = DateTime.Now;
                    while (true)
                    {
                        if ((DateTime.Now - dt1).TotalMilliseconds > 2)
                            break;
                    }
                }
            }
            // The closing message reports rows written (ii) and rows with a bad date (ij).
            // Clearing OnSet and OnDownload here lets the next poll run.
            progress = 100;
            SoundPlayer player = new SoundPlayer(Resources.wav_beep);
            player.PlaySync();
            CH375DLL.CH375CloseDevice(index);
            SysMsg.AddMsg(string.Format(MSG_ExportEndInfo, ii, ij));
            Interlocked.Exchange(ref OnSet, 0);
            OnDownload = false;
            OnFinish();
        }

        private void label20_Click(object sender, EventArgs e)
        {
            // Opens the current log file with the program the shell associates with it. Any error
            // is shown in a message box.
            string logFileName = Path.Combine(SysMsg.CurrLogDirectory, SysMsg.CurrLogFileName);
            try
            {
                Process.Start(logFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "log", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Runs GetInfo synchronously on the UI thread. UsbIsLink and readeddata are cleared first,
        /// so the result reflects only this read. If GetInfo skipped because OnSet was held,
        /// readeddata stays false and a failure is logged. Setting canupdata lets the next timer1
        /// tick fill the editors.
        /// </summary>
        private void btUpdate_Click_1(object sender, EventArgs e)
        {
            btUpdate.Enabled = false;
            btOK.Enabled = false;
            btClrCache.Enabled = false;
            DownloadData.Enabled = false;

            UsbIsLink = false;
            readeddata = false;
            GetInfo();
            OnFinish();
            canupdata = true;
            if (readeddata)
                SysMsg.AddMsg(MSG_QuerySuccess);
            else
                SysMsg.AddMsg( MSG_QueryFail);
        }
        private void btOpenExport_Click(object sender, EventArgs e)
        {
            // Creates the export folder first if needed, so the folder always opens.
            var currpath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), MSG_ExportDirName);
            if (!Directory.Exists(currpath))
                Directory.CreateDirectory(currpath);
            Process.Start(currpath);
        }

        /// <summary>
        /// Called on the UI thread, so its spin on OnSet and the blocking beep freeze the form
        /// until done. It sends command 0x21 with currSN in bytes 1–4, low byte first. Success
        /// means the reply starts with 0x21 followed by 0xAC, and the result is stored in
        /// readeddata.
        /// </summary>
        private void ClrCache()
        {
            int index = currDevIndex;
            if (index < 0)
            {
                OnFinish();
                SysMsg.AddMsg(MSG_NotFindDevice);
                return;
            }
            
            while (Interlocked.Exchange(ref OnSet, 1) == 1) ;
            if (!CH375DLL.CH375OpenDevice(index))
            {
                SysMsg.AddMsg( MSG_OpenUSb_Fail);
                Interlocked.Exchange(ref OnSet, 0);
                OnFinish();
                return;
            }

            progress = 10;
            SysMsg.AddMsg(MSG_CacheCleanning);
            btSendDataBuf = new byte[64];
            btSendDataBuf[0] = 0x21;
            btSendDataBuf[1] = (byte)currSN;
            btSendDataBuf[2] = (byte)(currSN >> 8);
            btSendDataBuf[3] = (byte)(currSN >> 16);
            btSendDataBuf[4] = (byte)(currSN >> 24);
            ushort uk = CRC.CRC16(btSendDataBuf, (ushort)(btSendDataBuf.Length - 2));
            btSendDataBuf[btSendDataBuf.Length - 2] = (byte)(uk);
            btSendDataBuf[btSendDataBuf.Length - 1] = (byte)((uk >> 8) & 0xff);
            byte[] readdata = new byte[64];
            int exportLen = btSendDataBuf.Length;
            CH375DLL.CH375WriteRead(index, ref btSendDataBuf[0], ref readdata[0], ref exportLen);
            CH375DLL.CH375CloseDevice(index);
            readeddata = false;
            if (readdata != null)
            {
                if (readdata[0] == 0x21 && readdata[1] == 0xac)
                {
                    readeddata = true;
                }
            }
            progress = 100;
            SoundPlayer player = new SoundPlayer(Resources.wav_beep);
            player.PlaySync();
            if (readeddata)
            {
                SysMsg.AddMsg(MSG_CleanSuccess);
            }
            else
                SysMsg.AddMsg(MSG_CleanFail);
            Interlocked.Exchange(ref OnSet, 0);
            OnFinish();
        }


        /// <summary>
        /// Called on the UI thread. It sends the 0x30 frame thdDownData uses to store progress, but
        /// with currReadPos from the last GetInfo and a count of 0. Success is a reply starting
        /// with 0x30, stored in readeddata.
        /// </summary>
        void EnableReImport()
        {
            int index = currDevIndex;

            if (index < 0)
            {
                OnFinish();
                SysMsg.AddMsg(MSG_NotFindDevice);
                return;
            }
            
            while (Interlocked.Exchange(ref OnSet, 1) == 1) 
                ;
            if (!CH375DLL.CH375OpenDevice(index))
            {
                SysMsg.AddMsg(MSG_OpenUSb_Fail);
                Interlocked.Exchange(ref OnSet, 0);
                OnFinish();
                return;
            }

            progress = 10;
            SysMsg.AddMsg(MSG_CLrExporting);
            btSendDataBuf = new byte[64];
            btSendDataBuf[0] = 0x30;
            btSendDataBuf[1] = (byte)currReadPos;
            btSendDataBuf[2] = (byte)(currReadPos >> 8);
            btSendDataBuf[3] = 0;
            btSendDataBuf[4] = 0;
            ushort uk = CRC.CRC16(btSendDataBuf, (ushort)(btSendDataBuf.Length - 2));
            btSendDataBuf[btSendDataBuf.Length - 2] = (byte)(uk);
            btSendDataBuf[btSendDataBuf.Length - 1] = (byte)((uk >> 8) & 0xff);
            byte[] readdata = new byte[64];
            int exportLen = btSendDataBuf.Length;
            CH375DLL.CH375WriteRead(index, ref btSendDataBuf[0], ref readdata[0], ref exportLen);
            CH375DLL.CH375CloseDevice(index);
            readeddata = false;
            if (readdata != null)
            {
                if (readdata[0] == 0x30)
                {
                    readeddata = true;
                }
            }
            progress = 100;
            SoundPlayer player = new SoundPlayer(Resources.wav_beep);
            player.PlaySync();
            if (readeddata)
            {
                SysMsg.AddMsg("清空成功！");
            }
            else
                SysMsg.AddMsg("清空失败！");
            Interlocked.Exchange(ref OnSet, 0);
            OnFinish();
        }

        /// <summary>
        /// Two Yes/No dialogs must both be confirmed, with the UI thread paused 500 ms between
        /// them. The clear runs only after a read has set currSN to a non-zero value.
        /// </summary>
        private void btClrCache_Click(object sender, EventArgs e)
        {
            if (DialogResult.No == MessageBox.Show(MSG_ClrAlert1,
                MSG_ClrTital1, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return;
            Thread.Sleep(500);
            if (DialogResult.No == MessageBox.Show(MSG_ClrAlert2,
                MSG_ClrTital2, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return;
            if (currSN == 0)
            {
                MessageBox.Show(MSG_ClrMsg2);
                return;
            }
            btUpdate.Enabled = false;
            btOK.Enabled = false;
            btClrCache.Enabled = false;
            DownloadData.Enabled = false;
            readeddata = false;

            ClrCache();
            OnFinish();
            // With canupdata set, the next timer1 tick copies the last-read settings back into the
            // editors if the clear succeeded.
            canupdata = true;
        }

        private void btAgin_Click(object sender, EventArgs e)
        {
            btUpdate.Enabled = false;
            btOK.Enabled = false;
            btClrCache.Enabled = false;
            DownloadData.Enabled = false;
            readeddata = false;
            EnableReImport();
            OnFinish();
            // As with clearing the cache, a successful reset lets the next timer1 tick refill the
            // editors from the last read.
            canupdata = true;
        }

        /// <summary>
        /// A negative index, as after the items are cleared, is ignored. Otherwise the language is
        /// applied and the choice is saved to the config.
        /// </summary>
        private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbLanguage.SelectedIndex < 0)
                return;
            ChangeLanguage(cmbLanguage.SelectedIndex);
            Config.AppConfig.Language = cmbLanguage.SelectedIndex;
            Config.AppConfig.SaveConfig();
        }

        private void lbLanguage_Click(object sender, EventArgs e)
        {

        }

        private void timer3_Tick(object sender, EventArgs e)
        {
            // Advances the picker by one second every second, so the shown device time keeps
            // running between reads. It also advances while the user edits it.
            DateTime dt = this.dtDevDateTime.Value;
            this.dtDevDateTime.Value = dt.AddSeconds(1);
        }

        /// <summary>
        /// Written by GetInfo and btOK_Click, and read by thdDownSet and timer1.
        /// </summary>
        private System.DateTime devDt;

        /// <summary>
        /// Windows device-change message and event codes, compared against WParam in WndProc.
        /// </summary>
        public const int WM_DEVICECHANGE = 537;
        public const int DBT_DEVICEARRIVAL = 32768;
        public const int DBT_DEVICEQUERYREMOVE = 32769;
        public const int DBT_DEVICEQUERYREMOVEFAILED = 32770;
        public const int DBT_DEVICEREMOVECOMPLETE = 32772;
        public const int DBT_DEVICEREMOVEPENDING = 32771;
        public const int DBT_DEVICETYPESPECIFIC = 32773;
        public const int DBT_DEVNODES_CHANGED = 7;
        public const int DBT_QUERYCHANGECONFIG = 23;
        public const int DBT_USERDEFINED = 65535;
        public const int DBT_CONFIGCHANGECANCELED = 25;
        public const int DBT_CONFIGCHANGED = 24;
        public const int DBT_CUSTOMEVENT = 32774;


        /// <summary>
        /// Only DBT_DEVNODES_CHANGED has an effect, setting CanCheck so polling resumes.
        /// base.WndProc runs for every message after the switch, so the skinned form still gets
        /// default handling.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_DEVICECHANGE)
                {
                    switch (m.WParam.ToInt32())
                    {
                        case WM_DEVICECHANGE:
                            break;
                        case DBT_DEVICEARRIVAL:
                            break;
                        case DBT_CONFIGCHANGECANCELED:
                            break;
                        case DBT_CONFIGCHANGED:
                            break;
                        case DBT_CUSTOMEVENT:
                            break;
                        case DBT_DEVICEQUERYREMOVE:
                            break;
                        case DBT_DEVICEQUERYREMOVEFAILED:
                            break;
                        case DBT_DEVICEREMOVECOMPLETE:
                            break;
                        case DBT_DEVICEREMOVEPENDING:
                            break;
                        case DBT_DEVICETYPESPECIFIC:
                            break;
                        case DBT_DEVNODES_CHANGED:
                            CanCheck = true;
                            break;
                        case DBT_QUERYCHANGECONFIG:
                            break;
                        case DBT_USERDEFINED:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Index 0 selects Chinese and 1 English; any other value changes nothing but still
        /// refreshes. Both branches rebuild the combobox lists with eight save intervals, which
        /// clears their selections. A read or a new selection is then needed before writing the
        /// config.
        /// </summary>
        private void ChangeLanguage(int type)
        {
            switch (type)
            {
                case 0:
                    this.tabPage1.Text = "配置";
                    this.lbSN.Text = "设备SN:";
                    this.lbVer.Text = "固件版本:";
                    this.lbSaveInterval.Text = "保存间隔(s):";
                    this.lbProbeSpeed.Text = "检测速度:";
                    this.lbWorkTime.Text = "工作时间:";
                    this.lbDevDateTime.Text = "设备时间:";
                    this.lbCaches.Text = "缓存数:";
                    this.lbRecordTotal.Text = "总记录数";
                    this.lbImported.Text = "已导出数";
                    // The language label is shown in the other language, so it stays readable to a
                    // user of either language.
                    this.lbLanguage.Text = "Language:";
                    this.lbSysInfo.Text = "系统消息";
                    this.Text = "计数器客户端--" + GetVersionString();
                    this.btUpdate.Text = "读取配置";
                    this.btOK.Text = "写入配置";
                    this.cbChangeSave.Text = "动态保存";
                    this.btClrCache.Text = "清空缓存";
                    this.btGetCurrDateTime.Text = "<-当前时间";
                    this.btAgin.Text = "使能再次导出";
                    this.DownloadData.Text = "导出缓存";
                    this.btOpenExport.Text = "打开缓存目录";
                    this.cmbSaveSpaceTime.Items.Clear();
                    this.cmbSaveSpaceTime.Items.Add("不保存");
                    this.cmbSaveSpaceTime.Items.Add("10秒");
                    this.cmbSaveSpaceTime.Items.Add("1分钟");
                    this.cmbSaveSpaceTime.Items.Add("30分钟");
                    this.cmbSaveSpaceTime.Items.Add("1小时");
                    this.cmbSaveSpaceTime.Items.Add("2小时");
                    this.cmbSaveSpaceTime.Items.Add("3小时");
                    this.cmbSaveSpaceTime.Items.Add("4小时");
                    this.cmbSpeed.Items.Clear();
                    this.cmbSpeed.Items.Add("低");
                    this.cmbSpeed.Items.Add("高");

                    MSG_OpenUSb_Fail = "打开Usb端口失败！";
                    MSG_StartDownload = "开始下载缓存数据";
                    MSG_DateFormatErr = "日期错误:";
                    MSG_NotFindDevice = "没有找到设备！";
                    MSG_SaveFileFail = "保存文件失败！";
                    MSG_ExportCannotWrite = "导出文件占用无法写入。";
                    MSG_ISCacheEnd = "已经到缓存结尾";
                    MSG_ExportEndInfo = "【导出完成！】  合格数据:{0} 条 不合格数据:{1} 条";
                    MSG_QuerySuccess = "查询成功！";
                    MSG_QueryFail = "查询失败！";
                    MSG_SaveInertverNotSelected = "保存间隔未选择";
                    MSG_ProbeSpeedNotSelected = "检测速度未选择";
                    MSG_WorkTimeEmpoly = "工作时间未填写";
                    MSG_SystemDatetTime = "系统时间:{0:yyyy-MM-dd HH:mm:ss}";
                    MSG_USBOK = "USB连接正常";
                    MSG_CurrDevSN = "当前设备SN:{0:X}";
                    MSG_USBNoConn = "USB未连接";
                    MSG_ClrAlert1 = "清空数据将造成数据存永丢失!!!\r\n是否继续清空?";
                    MSG_ClrAlert2 = "\r\n清空数据将造成数据存永丢失!!!\r\n是否继续清空?";
                    MSG_ClrTital1 = "确认";
                    MSG_ClrTital2 = "再次确认";
                    MSG_ClrMsg2 = "清除缓存前需要先读取配置";
                    MSG_CacheCleanning = "清除缓存......";
                    MSG_EndSet = "【完成设置！】************";
                    MSG_SetFail = "设置失败！";
                    MSG_DownloadParameter = "下载参数......";
                    MSG_CleanSuccess = "清除成功！";
                    MSG_CleanFail = "清除失败！";
                    // Switching language changes the export folder name, so files from earlier
                    // exports stay in the other folder.
                    MSG_ExportDirName = "导出";
                    MSG_CLrExporting = "重设导出记录.....";
                    break;
                case 1:
                    this.tabPage1.Text = "Config";
                    this.lbSN.Text = "Device SN:";
                    this.lbVer.Text = "Version:";
                    this.lbSaveInterval.Text = "Save Interval(s):";
                    this.lbProbeSpeed.Text = "Probe Speed:";
                    this.lbWorkTime.Text = "Work Period:";
                    this.lbDevDateTime.Text = "Equipment time:";
                    this.lbCaches.Text = "Number of caches:";
                    this.lbRecordTotal.Text = "Total";
                    this.lbImported.Text = "Exported";
                    this.lbLanguage.Text = "语言选择:";
                    this.lbSysInfo.Text = "System information";
                    this.Text = "Counter Client--" + GetVersionString();
                    this.btUpdate.Text = "Read Config";
                    this.btOK.Text = "Write Config";
                    this.cbChangeSave.Text = "Dynamic save";
                    this.btClrCache.Text = "Clr Cache";
                    this.btGetCurrDateTime.Text = "<-Curr Datetime";
                    this.btAgin.Text = "Again Export";
                    this.DownloadData.Text = "Export";
                    this.btOpenExport.Text = "Cache Directory";

                    this.cmbSaveSpaceTime.Items.Clear();
                    this.cmbSaveSpaceTime.Items.Add("No Save");
                    this.cmbSaveSpaceTime.Items.Add("10Sec");
                    this.cmbSaveSpaceTime.Items.Add("1Min");
                    this.cmbSaveSpaceTime.Items.Add("30Min");
                    this.cmbSaveSpaceTime.Items.Add("1Hour");
                    this.cmbSaveSpaceTime.Items.Add("2Hour");
                    this.cmbSaveSpaceTime.Items.Add("3Hour");
                    this.cmbSaveSpaceTime.Items.Add("4Hour");
                    this.cmbSpeed.Items.Clear();
                    this.cmbSpeed.Items.Add("Low");
                    this.cmbSpeed.Items.Add("Hi");

                    MSG_OpenUSb_Fail = "Open Usb Fail";
                    MSG_StartDownload = "Start download...";
                    MSG_DateFormatErr = "Datetime format Fail";
                    MSG_NotFindDevice = "Not fined device";
                    MSG_SaveFileFail = "Save file fail！";
                    MSG_ExportCannotWrite = "Export file usage cannot be written。";
                    MSG_ISCacheEnd = "Is Cache End";
                    MSG_ExportEndInfo = "【com！】  Qualified data:{0}  No Qualified data:{1} ";
                    MSG_QuerySuccess = "Search successful！";
                    MSG_QueryFail = "Search failed！";
                    MSG_SaveInertverNotSelected = "Save interval not selected";
                    MSG_ProbeSpeedNotSelected = "Detection speed is not selected";
                    MSG_WorkTimeEmpoly = "Working time not filled in";
                    MSG_SystemDatetTime = "Datetime:{0:yyyy-MM-dd HH:mm:ss}";
                    MSG_USBOK = "USB Normal connection";
                    MSG_CurrDevSN = "Current device SN:{0:X}";
                    MSG_USBNoConn = "USB not connection";
                    MSG_ClrAlert1 = "Clearing the data will cause the data to be permanently lost!!!\r\nContinue to empty?";
                    MSG_ClrAlert2 = "\r\nClearing the data will cause the data to be permanently lost!!!\r\nContinue to empty?";
                    MSG_ClrTital1 = "Confirm";
                    MSG_ClrTital2 = "Confirm again";
                    MSG_ClrMsg2 = "You need to read the configuration before clearing the cache.";
                    MSG_CacheCleanning = "Clear cache......";
                    MSG_EndSet = "【Finish setting！】************";
                    MSG_SetFail = "Setting failed！";
                    MSG_DownloadParameter = "Download parameter......";
                    MSG_CleanSuccess = "Cleared successfully！";
                    MSG_CleanFail = "Clear failure！";
                    MSG_ExportDirName = "Export";
                    MSG_CLrExporting = "Reset Import.....";
                    break;
            }
            this.Refresh();
        }
    }
}
