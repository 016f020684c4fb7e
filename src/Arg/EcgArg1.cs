/*
 * Holds static properties shared across the whole process: two strings and five flags, with no
 * logic of their own.
 */
namespace braderex.Arg
{
   public class EcgArg1
    {
        public static string Header { set; get; }

        public static bool DoctorName { get; set; }

        public static bool ChenckDoctor { get; set; }

        public static string ChenckDoctorName { get; set; }

        public static bool HospitalDoctorName { get; set; }

        public static bool XlbyNoShow { get; set; }
        public static bool En { get; set; }
    }
}
