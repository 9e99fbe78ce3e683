/*
 * DES-encrypts strings with keys from two app settings, QueryStringKey and PassWordKey. Encrypt
 * turns the text into bytes with the system default encoding, encrypts them and returns uppercase
 * hex. Decrypt parses that hex, decrypts it and decodes it with the same encoding. The four
 * wrappers choose which key to use. ValidateString decrypts with the key chosen by Mode and
 * compares the result to the given plain text.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Web;

namespace GaltaVia
{
	/// <summary>
	/// Security 的摘要说明。
	/// </summary>
	public class Security
	{
		/// <summary>
		/// Both keys are read when the object is created. A missing setting leaves null, and the
		/// failure then comes from GetBytes on the first encrypt or decrypt.
		/// </summary>
		private string _QueryStringKey=System.Configuration.ConfigurationSettings.AppSettings["QueryStringKey"];
		private string _PassWordKey=System.Configuration.ConfigurationSettings.AppSettings["PassWordKey"]; 

		public Security()
		{
		}

		#region 加密解密方法
		/// <summary>
		/// 加密QueryString
		/// </summary>
		/// <param name="QueryString">QueryString</param>
		/// <returns></returns>
		public string EncryptQueryString(string QueryString)
		{
			return Encrypt(QueryString,_QueryStringKey);
		}

		/// <summary>
		/// 解密QueryString
		/// </summary>
		/// <param name="QueryString">QueryString</param>
		/// <returns></returns>
		public string DecryptQueryString(string QueryString)
		{
			return Decrypt(QueryString,_QueryStringKey);
		}

		/// <summary>
		/// 加密密码
		/// </summary>
		/// <param name="PassWord">密码</param>
		/// <returns></returns>
		public string EncryptPassWord(string PassWord)
		{
			return Encrypt(PassWord,_PassWordKey);
		}

		/// <summary>
		/// 解密密码
		/// </summary>
		/// <param name="PassWord">密码</param>
		/// <returns></returns>
		public string DecryptPassWord(string PassWord)
		{
			return Decrypt(PassWord,_PassWordKey);
		}

		/// <summary>
		/// 加密字符串方法
		/// </summary>
		/// <param name="pToEncrypt">要加密的字符串</param>
		/// <param name="sKey">私钥</param>
		/// <returns></returns>
		public string Encrypt(string pToEncrypt, string sKey) 
		{
				DESCryptoServiceProvider des = new DESCryptoServiceProvider();
				//将要加密的字符串转换为字节数组形式
				byte[] inputByteArray=System.Text.Encoding.Default.GetBytes(pToEncrypt);  
               // The same ASCII bytes serve as both key and IV, so the setting must be exactly 8
               // ASCII characters. Any other length makes DES throw.
               des.Key = System.Text.Encoding.ASCII.GetBytes(sKey); 
               des.IV = System.Text.Encoding.ASCII.GetBytes(sKey); 

				MemoryStream ms = new MemoryStream(); 
				CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write); 
				cs.Write(inputByteArray, 0, inputByteArray.Length); 
				// FlushFinalBlock pads the last block, so output is always whole 8-byte blocks. A
				// 5-byte input gives 8 bytes (16 hex characters), and an 8-byte input gives 16
				// bytes (32 hex characters).
				cs.FlushFinalBlock(); 

				StringBuilder ret = new StringBuilder();
                foreach(byte b in ms.ToArray())
				{
						// Each byte becomes two uppercase hex digits, so 10 becomes "0A".
						ret.AppendFormat("{0:X2}", b);
				}
				return ret.ToString();
		}

		//对字符串进行DES解密的方法，需传入解密后的字符串和私钥。 如果成功则返回解密后的字符串，失败返回源字符串
		/// <summary>
		/// 对字符串进行DES解密的方法，需传入解密后的字符串和私钥。 如果成功则返回解密后的字符串，失败返回源字符串
		/// </summary>
		/// <param name="pToDecrypt">要进行解密的字符串</param>
		/// <param name="sKey">私钥</param>
		/// <returns></returns>
		public string Decrypt(string pToDecrypt, string sKey)
		{
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
				// Every two characters become one byte, so "0AFF" gives 0x0A and 0xFF. An odd last
				// character is dropped, and non-hex text throws a FormatException. Nothing in this
				// method catches it.
				byte[] inputByteArray= new byte[pToDecrypt.Length/2];
				for (int x = 0; x < pToDecrypt.Length / 2; x++) 
				{ 
					int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
					inputByteArray[x] = (byte) i; 
				} 
				  
              //建立加密对象的密钥和偏移量，此值重要，不能修改
               des.Key=System.Text.Encoding.ASCII.GetBytes(sKey);
               des.IV=System.Text.Encoding.ASCII.GetBytes(sKey);
           
               MemoryStream ms=new MemoryStream();
               CryptoStream cs=new CryptoStream(ms,des.CreateDecryptor(),CryptoStreamMode.Write);
               cs.Write(inputByteArray,0,inputByteArray.Length);
               // Padding that fails the check, as with a wrong key or altered input, throws a
               // CryptographicException here.
               cs.FlushFinalBlock();

               // The encoding must match the one used by Encrypt, or non-ASCII text decodes
               // differently.
               return System.Text.Encoding.Default.GetString(ms.ToArray());
		}
		#endregion
		/// <summary>
		/// 比较字符串
		/// </summary>
		/// <param name="EnString">加密后的字符串</param>
		/// <param name="FoString">未加密的字符串</param>
		/// <param name="Mode">密钥模式</param>
		/// <returns></returns>
		public bool ValidateString(string EnString,string FoString,int Mode)
		{
			switch (Mode )
			{
				case 1 :
					// Decrypt errors propagate instead of returning false, and a null FoString
					// throws.
					if(this.Decrypt (EnString,_QueryStringKey)==FoString.ToString() )return true;
					return false;
				case 2 :
					if(this.Decrypt (EnString,_PassWordKey)==FoString.ToString() )return true;
					return false;
				default :
					// Any mode other than 1 or 2 returns false without decrypting.
					return false;
			}

		}

	}
}
