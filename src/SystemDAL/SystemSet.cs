/*
 * Writes a default settings file named cgxd, with Language 0, into the cache folder only when that
 * file does not exist yet, so an existing file is left unchanged.
 */
using braderex.LogDAL;
using braderex.Model;
using Newtonsoft.Json;
using System.IO;
using braderex.Method;

namespace braderex.SystemDAL
{
    public class SystemSet
    {
        void Cgxd()
        {
           
            if (!File.Exists(User.Dir_Cache +  "cgxd"))
            {
                string path = User.Dir_Cache + "cgxd";
                CgxdSet cs = new CgxdSet();
                cs.Language = 0;
                File.WriteAllText(path, JsonConvert.SerializeObject(cs));
            }
        }
    }
}
