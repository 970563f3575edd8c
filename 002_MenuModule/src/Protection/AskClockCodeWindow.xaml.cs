/*
 * Checks a code typed by the user against one derived from today's date and, on a match, saves
 * today's date through an LMX instance's client store; the window closes either way.
 */
using System;
using System.Security.Cryptography;
using System.Windows;
using XFormation;

namespace MenuModule.Protection
{
    /// <summary>
    /// AskClockCodeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AskClockCodeWindow : Window
    {
        public AskClockCodeWindow()
        {
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Any exception, such as Convert.ToByte overflowing on a character above 255, is
            // swallowed so the window still closes.
            try
            {
                if (!string.IsNullOrEmpty(textCode.Text))
                {
                    // The expected code changes daily and follows the current culture's short date
                    // format.
                    string DSym = string.Format("CLOCK_CODE_SALT_PLACEHOLDER{0}", DateTime.Now.ToShortDateString());
                    byte[] array = new byte[DSym.Length];
                    int index0 = 0;
                    foreach (char c in DSym)
                        array[index0++] = Convert.ToByte(c);
                    array = MD5.Create().ComputeHash(array);
                    string Acode = textCode.Text;
                    string strDateCode = "";
                    for (int index1 = 0; index1 < array.Length; ++index1)
                    {
                        // Each of the 16 hash bytes is appended in decimal without separators, so
                        // bytes 7 and 200 give "7200".
                        strDateCode += array[index1].ToString();
                    }
                    if (strDateCode[0] == '-')
                    {
                        strDateCode = strDateCode.Remove(0, 1);
                    }
                    // The comparison is exact, so surrounding spaces in the input cause a
                    // mismatch.
                    if (strDateCode == Acode)
                    {
                        LMX lmx = new LMX();
                        lmx.Init();
                        string Dcode = DateTime.Now.ToShortDateString();
                        char[] charArray = Dcode.ToCharArray();
                        byte[] by = new byte[charArray.Length];
                        int index2 = 0;
                        while (index2 < charArray.Length)
                        {
                            by[index2] = Convert.ToByte(charArray[index2]);
                            ++index2;
                        }
                        lmx.ClientStoreSave("GRA_MM_0003", by);
                        // Free is reached only if Init and the save succeed.
                        lmx.Free();
                    }
                }
            }
            catch (Exception) { }
            this.Close();
        }
    }
}
