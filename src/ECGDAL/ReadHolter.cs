using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace braderex.ECGDAL
{
    /// <summary>
    /// Loads a native library by path when constructed and looks up exported functions by name. The
    /// library is freed only when this instance is finalized.
    /// </summary>
    public class ReadHolter
    {
        private IntPtr hdl;
        public const int MAX_CHANNELS_ALLXDT = 50;
        public string LIB_FILE = "";
        public ReadHolter(string typ)
        {
            LIB_FILE = typ;
            hdl = LoadLibrary(LIB_FILE); //加载dll函数
            long state = hdl.ToInt64();
            //错误返回值
            //定义返回码 
            switch (state)
            {
                // Only the listed small values show a message, and 1, 4 and 7 show nothing. A zero
                // handle means loading failed. Any other value, including a real module handle,
                // passes silently.
                case 0: MessageBox.Show(ERR_0, "初始化错误", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
                //System memory is insufficient. The executable file is corrupt or invalid.
                case 1: break;
                case 2: MessageBox.Show(ERR_2, "初始化错误", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
                //File not found.
                case 3: MessageBox.Show(ERR_3, "初始化错误", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
                //Path not found.
                case 4: break;
                case 5: MessageBox.Show(ERR_5, "初始化错误", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
                //Attempt to dynamically link to a task, or there was a sharing or network-protection error
                case 6: MessageBox.Show(ERR_6, "初始化错误", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
                //Library requires separate data segments for each task.
                case 7: break;
                case 8: MessageBox.Show(ERR_8, "初始化错误", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
                //There was not enough memory to start the application.
                case 20: MessageBox.Show(ERR_20, "初始化错误", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
                //Win32 dynamic-link library (DLL) file is invalid.
                case 21: MessageBox.Show(ERR_21, "初始化错误", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
                //Application requires Win32 extensions.
            }
            ;
        }
        public const string ERR_0 = "系统内存不足，可执行文件被破坏或调用非法。";
        public const string ERR_2 = "文件未找到。";
        public const string ERR_20 = "动态链接库文件非法。";
        public const string ERR_21 = "应用程序需要32位扩展。";
        public const string ERR_3 = "文件路径为找到。";
        public const string ERR_5 = "企图动态连接一个任务或者有一个共享或网络保护错。";
        public const string ERR_6 = "库需要为每个任务建立分离的数据段。";
        public const string ERR_8 = "没有足够的内存启动应用程序。";
        /// <summary>
        /// Freeing here invalidates every delegate obtained from Invoke. Keep this instance
        /// referenced for as long as those delegates are called.
        /// </summary>
        ~ReadHolter()
        {
            FreeLibrary(hdl);//释放DLL库函数
        }
        /// <summary>
        /// t must be a non-generic delegate type that matches the export's signature. An unknown
        /// APIName makes GetProcAddress return zero, and GetDelegateForFunctionPointer then throws
        /// ArgumentNullException.
        /// </summary>
        public Delegate Invoke(string APIName, Type t)
        {
            return Marshal.GetDelegateForFunctionPointer(
                        GetProcAddress(hdl, APIName), t);
        }//调用DLL库中的函数
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string path); //使用动态加载

        /// <summary>
        /// The default ANSI marshalling suits GetProcAddress, which accepts only ANSI export names.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr lib, string funcName);
        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr lib);

        /// <summary>
        /// 打开剪贴板
        /// </summary>
        /// <param name="hWndNewOwner">存储窗口句柄</param>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool OpenClipboard(IntPtr hWndNewOwner);
    }
}
