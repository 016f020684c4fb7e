/*
 * System details for upload, each kept as a string, including the drive-related values.
 */
namespace braderex.Models
{
    /// <summary>
    /// 上传的系统信息
    /// </summary>
    public class SysInfo
    {
        public string Resolution { get; set; }

        public string HardDiskSpace { get; set; }

        public string OSName { get; set; }

        public string FilePath { get; set; }

        public string HolterDirver { get; set; }
    }
}
