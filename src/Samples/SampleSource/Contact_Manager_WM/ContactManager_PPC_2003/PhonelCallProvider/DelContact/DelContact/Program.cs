/*
 * Resets one numbered contact slot, chosen by a "-pos=" argument, to an empty placeholder. It
 * reads the slot's stored number from the current user's registry. If the key can't be read, the
 * reset runs without asking; if a number is stored, the user must confirm first. The reset deletes
 * the slot's bitmap beside the executable and rewrites the slot's registry values.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using System.Windows.Forms;

namespace DelContact
{
    class Program
    {
        static void Main(string[] args)
        {
            string strPos = "";

            for (int i = 0; i < args.Length; i++)
            {
                // Only arguments starting exactly with "-pos=" count, and the last one wins; with
                // none, strPos stays empty.
                if (args[i].IndexOf("-pos=") == 0)
                {
                    strPos = args[i].Substring(5);
                }
               
            }
            string strImagePath = Path.GetDirectoryName(
                Assembly.GetExecutingAssembly().
                GetModules()[0].FullyQualifiedName);

            string strInit = "";
            bool force=false;
            try
            {
                // A missing key makes OpenSubKey return null, so this throws and the catch forces
                // the reset.
                strInit = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\SELVILINContactManager\Today\Items\" + strPos).GetValue("Number", "").ToString();
            }
            catch
            {
                force= true;
            }

            // если уже инициализированная запись, то спросить
            if( strInit.Length > 0 )
            if (MessageBox.Show("Вы действительно хотите очистить ячейку контакта?",
                    "Очистка ячейки контакта",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                force= true;
            }


            // A slot that exists but has an empty Number is neither prompted for nor reset.
            if (force)
            {

                FileInfo fileNfo = new FileInfo(Path.Combine(strImagePath, "i" + strPos + ".bmp"));
                if (fileNfo.Exists)
                {
                    // Clearing the attributes first lets Delete remove a read-only file.
                    fileNfo.Attributes = 0;
                    fileNfo.Delete();
                }
                

                RegistryKey key;
                key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\SELVILINContactManager\Today\Items\" + strPos);
                key.SetValue("Name", "Добавить");
                key.SetValue("Number", "");
                key.SetValue("NumberType", "");
                key.SetValue("NumberTypeID", "_empty");
                key.SetValue("Image", "_empty");
                key.SetValue("DefAction", "0");
                key.SetValue("ShortSMS", "-1");
                key.Flush();
            }
        }
    }
}
