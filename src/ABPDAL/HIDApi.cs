/*
 * Exposes functions of the native hidlib.dll to managed code through P/Invoke. The handle that
 * OpenDevice returns is what WriteData, ReadData and CloseDevice take, so a device is opened
 * before use and closed afterwards.
 */
using System;
using System.Runtime.InteropServices;


namespace braderex.ABPDAL
{
    public class HIDApi
    {
        [DllImport( "hidlib.dll", EntryPoint = "Install" )]
        public static extern void Install();

        [DllImport( "hidlib.dll", EntryPoint = "Uninstall" )]
        public static extern void Uninstall();

        [DllImport( "hidlib.dll", EntryPoint = "FindDevice" )]
        public static extern void FindDevice( System.Text.StringBuilder sb );

        [DllImport( "hidlib.dll", EntryPoint = "OpenDevice" )]
        public static extern IntPtr OpenDevice( string name );

        [DllImport( "hidlib.dll", EntryPoint = "CloseDevice" )]
        public static extern void CloseDevice( IntPtr device );

        [DllImport( "hidlib.dll", EntryPoint = "WriteData" )]
        public static extern void WriteData( IntPtr device, string cmdText );

        [DllImport( "hidlib.dll", EntryPoint = "ReadData" )]
        public static extern int ReadData( IntPtr device, byte[] buf, int size );
    }
}
