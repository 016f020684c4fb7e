/*
 * Checks a blood-pressure reply frame, recomputes its checksum, decodes each eight-byte
 * measurement and writes the list as JSON to the patient's file in the ABP directory. Each outcome
 * is logged and returned as display text. MainForm.ReadAbp looks for the success prefix in that
 * text before it reads the file back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using braderex.LogDAL;
using braderex.Model.ABP;
using Newtonsoft.Json;

namespace braderex.ABPDAL
{
    /// <summary>
    /// 血压数据应答解析。帧：40 01 06 01 03 N，N 条测量（年-2000 月 日 时 分 收缩压 舒张压 心率，各一字节），
    /// 校验（同 setCRC：字节和高位、低位、异或），21。
    /// </summary>
    public class ABPMsgDeal
    {
        /// <summary>
        /// Bytes before the first measurement: 40 01 06 01 03 and the count byte N at index 5.
        /// </summary>
        const int Head = 6;
        const int Item = 8;

        /// <summary>
        /// 校验并解析数据帧，把 pid 的测量保存到 abp\pid，返回结果文字
        /// </summary>
        public static string MsgDeal(byte[] data, string pid)
        {
            // The length must match the count byte exactly. With N = 2 the frame is 6 + 2*8 + 4 =
            // 26 bytes. N = 0 gives a 10-byte frame, which passes and saves an empty list.
            if (data == null || data.Length < Head + 4 || data[0] != 0x40 || data[1] != 0x01 || data[4] != 0x03
                || data[data.Length - 1] != 0x21 || data.Length != Head + data[5] * Item + 4)
            {
                InsertLog.Insert_Hospital(pid, "动态血压", "数据帧错误：" + ABPSeri.byteToStr(data));
                return "数据帧错误，请重新读取";
            }
            // Only the copy gets the recomputed checksum, so the received bytes stay intact for
            // the comparison and for the log.
            byte[] check = (byte[])data.Clone();
            ABPSeri.setCRC(check, data.Length - 4);
            // Compares the three checksum bytes that sit just before the trailing 0x21.
            for (int i = data.Length - 4; i < data.Length - 1; i++)
            {
                if (check[i] != data[i])
                {
                    InsertLog.Insert_Hospital(pid, "动态血压", "数据校验错误：" + ABPSeri.byteToStr(data));
                    return "数据校验错误，请重新读取";
                }
            }
            List<Abp_DataModel> list = new List<Abp_DataModel>();
            for (int n = 0; n < data[5]; n++)
            {
                // Start of measurement n; for example n = 1 starts at byte 14.
                int i = Head + n * Item;
                // A month, day, hour or minute byte out of range makes the DateTime constructor
                // throw, and this method does not catch it.
                list.Add(new Abp_DataModel
                {
                    MeasureTIme = new DateTime(2000 + data[i], data[i + 1], data[i + 2], data[i + 3], data[i + 4], 0).ToString("yyyy-MM-dd HH:mm"),
                    SP = data[i + 5],
                    DP = data[i + 6],
                    HeartRate = data[i + 7]
                });
            }
            // Overwrites any earlier readings saved for this pid.
            File.WriteAllText(User.Dir_Abp + pid, JsonConvert.SerializeObject(list));
            InsertLog.Insert_Hospital(pid, "动态血压", "读取血压数据" + list.Count + "条");
            return "读取成功，共" + list.Count + "条数据";
        }
    }
}
