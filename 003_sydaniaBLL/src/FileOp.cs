/*
 * Reads, overwrites and appends text files in the system default encoding, and turns every failure
 * into a return value rather than an exception. A failed read returns "". Both writers return null
 * on success and the exception message on failure, so callers test the returned string instead of
 * catching.
 */
using System;
using System.Text;
using System.IO;
namespace sydania.BLL
{
    /// <summary>
    /// 系统模块类（文件）
    /// </summary>
    public class FileOp
    {
        public static string ReadFileOf(string fileFullName)
        {
            string tval = "";
            try
            {
                // FileShare.ReadWrite lets the read succeed while another process still has the
                // file open for writing.
                FileStream fs=new FileStream(fileFullName,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
                StreamReader sr = new StreamReader(fs,System.Text.Encoding.Default);
                tval = sr.ReadToEnd();
                sr.Close();
                fs.Close();
            }
            catch (Exception)
            {
                // A missing, locked or empty file all come back as "", so callers cannot tell them
                // apart.
                tval = "";
            }
            return tval;
        }

        public static string SaveFileOf(string fileFullName, string fileBody)
        {
            try
            {
                // FileMode.Create replaces any existing content instead of appending to it.
                FileStream fs = new FileStream(fileFullName, FileMode.Create, FileAccess.Write, FileShare.Read);
                StreamWriter sr = new StreamWriter(fs, System.Text.Encoding.Default);
                sr.Write(fileBody);
                sr.Close();
                fs.Close();
                return null;
            }
            catch (Exception e)
            {
                return e.Message.ToString();
            }
        }
        public static string AppendFileOf(string fileFullName, string fileBody)
        {
            try
            {
                StreamWriter sr = File.AppendText(fileFullName);
                sr.WriteLine(fileBody);
                sr.Flush();
                sr.Close();
                return null;
            }
            catch (Exception e)
            {
                return e.Message.ToString();
            }
        }
    }
}
