/*
 * Converts numbers between bases, checks license records and maps product keys to names.
 * VerificaFirma copies a nine-field array into an INFO struct, joins its eight fields with '|' and
 * compares the aaServer MD5String result with the ninth field. ConvertAny2Any reports invalid
 * input as a message string instead of throwing.
 */
using System;
using aaServer;

namespace SmartLookConfig
{
    internal class Licence
    {
        /// <summary>
        /// Eight text fields of a license, in the order VerificaFirma reads them from its input
        /// array.
        /// </summary>
        public struct INFO
        {

            public string PCImprint;

            public string CodeKey;

            public string Nominativo;

            public string Prodotto;

            public string Versione;

            public string Scadenza;

            public string Demo;

            public string Opzioni;

        }

        public const string _cChiave = "1234567890ABCDEFGHILMNOPQRSTUVZ";


        /// <summary>
        /// Returns the converted digits, or the message text in ret when a base lies outside 2..36,
        /// the input is blank or a digit is out of range; input is upper-cased first, so "ff" and
        /// "FF" are equal.
        /// </summary>
        public static string ConvertAny2Any(string valueIn, int baseIn, int baseOut)
        {


            string ret = "Valore non convertibile o errato";

            valueIn = valueIn.ToUpper();

            if (baseIn < 2 || baseIn > 36 || baseOut < 2 || baseOut > 36)
            {
                return ret;
            }

            if (valueIn.Trim().Length == 0)
            {
                return ret;
            }

            if (baseIn == baseOut)
            {
                return valueIn;
            }

            double Wsum = 0;

            //First calculate the sum 

            try
            {
                if (baseIn == 10)
                {
                    // Base-10 input goes through double.Parse, so a parse failure lands in the
                    // catch and returns the exception message.
                    Wsum = double.Parse(valueIn);
                }
                else
                {


                    int pos;

                    char[] chrTemp = valueIn.ToCharArray();


                    int length = chrTemp.Length;


                    for (int i = 0; i < chrTemp.Length; i++)
                    {
                        pos = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(chrTemp[i]);
                        if (pos < 0 || pos > baseIn - 1)
                        {
                            return ret;
                        }


                        // Decrementing before Math.Pow gives the first character weight
                        // baseIn^(n-1); "1A" in base 16 yields 1*16 + 10 = 26.
                        length--;
                        Wsum += pos * Math.Pow(baseIn, length);
                    }



                }


                //Nopw convert to the new base if diferent from 10

                int byteValue;

                if (baseOut == 10)
                {
                    ret = Wsum.ToString();
                }
                else
                {
                    ret = "";
                    while (Wsum > 0)
                    {
                        // Each remainder is the next lowest digit and is prepended; 26 to base 16
                        // gives remainder 10 ("A"), then 1, so "1A".
                        byteValue = (int)(Wsum % baseOut);
                        Wsum = (Wsum - byteValue) / baseOut;
                        ret = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".Substring(byteValue, 1) + ret;
                    }

                }

                // A zero or negative sum never enters the loop and leaves ret empty, so it becomes
                // "0".
                if (ret == "")
                {
                    ret = "0";
                }

            }
            catch (Exception ex)
            {
                ret = ex.Message;
            }
            return ret;
        }




        public static bool VerificaFirma(string[] InfoLicenza, ref INFO _LicenceInfo)
        {

            string WStr2Cmp = "";
            string Ctk_MD5 = "";




            // Anything but exactly nine fields fails before the struct is touched; past this point
            // the struct is filled even if the hash later mismatches.
            if (InfoLicenza.Length != 9)
            {
                return false;
            }

            //Return info
            _LicenceInfo.PCImprint = InfoLicenza[0];
            _LicenceInfo.CodeKey = InfoLicenza[1];
            _LicenceInfo.Nominativo = InfoLicenza[2];
            _LicenceInfo.Prodotto = InfoLicenza[3];
            _LicenceInfo.Versione = InfoLicenza[4];
            _LicenceInfo.Scadenza = InfoLicenza[5];
            _LicenceInfo.Demo = InfoLicenza[6];
            _LicenceInfo.Opzioni = InfoLicenza[7];
            Ctk_MD5 = InfoLicenza[8];




            // Field order and the '|' separator must match how the stored hash was produced, or
            // every license fails.
            WStr2Cmp = _LicenceInfo.PCImprint
                                + '|'
                                + _LicenceInfo.CodeKey
                                + '|'
                                + _LicenceInfo.Nominativo
                                + '|'
                                + _LicenceInfo.Prodotto
                                + '|'
                                + _LicenceInfo.Versione
                                + '|'
                                + _LicenceInfo.Scadenza
                                + '|'
                                + _LicenceInfo.Demo
                                + '|'
                                + _LicenceInfo.Opzioni;

            aaServer._aaMD5 objMD5;
            objMD5 = new aaServer.aaMD5();

            string Calc_MD5 = objMD5.MD5String(ref WStr2Cmp);

            if (Ctk_MD5 != Calc_MD5)
            {
                return false;
            }

            return true;

        }

        public static string CodificaProdotto(string key)
        {
            string ret = "";

            switch (key)
            {
                case "1.0.0":
                    ret = "Driver Winmag - SmartLoop";
                    break;
                case "2.0.0":
                    ret = "Driver Winmag - SmartLiving";
                    break;
                // Unknown keys give an empty string, not an error.
                default:
                    ret = "";
                    break;
            }
            return ret;
        }



    }
}
