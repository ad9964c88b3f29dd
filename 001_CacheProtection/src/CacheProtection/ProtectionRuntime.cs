/*
 * Wraps three exports of a native library and a few helpers. InitializeNative, ShowNotice and
 * VerifyNativeImage each check and set their own static flag, so each one does its work at most
 * once per process. VerifyNativeImage looks for this assembly among the current process's modules
 * and passes its path and base address to a native export. If loading the library throws
 * DllNotFoundException it tries a second export, and if that also fails it shows a message and
 * asks the application to exit. The string helpers turn encoded text back into plain strings for
 * callers such as the cache layer.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Text;

namespace CacheProtection
{
    internal class ProtectionRuntime
    {
		[DllImport("studyCache_nat.dll")]public static extern bool e(string sAssemblyFullPathName, Int32 ixthRVA);
		[DllImport("studyCache_nat.dll")]public static extern bool ABa8(string sAssemblyFullPathName, Int32 ixthRVA);
		[DllImport("studyCache_nat.dll")]public static extern void ACIcn(string sAssemblyFullPathName);

        /// <summary>
        /// bNotHit guards ShowNotice, bNotHit1 guards InitializeNative and bNotHit2 guards
        /// VerifyNativeImage; each flag is set before its work runs, so a call that fails is not
        /// retried.
        /// </summary>
        private static bool bNotHit = false;
        private static bool bNotHit1 = false;
        private static bool bNotHit2 = false;

        internal static void InitializeNative()
        {
			if(!bNotHit1)
			{
				bNotHit1 = true;
				ACIcn(typeof(ProtectionRuntime).Assembly.Location);
			}
        }

		internal static void Ignore(bool value)
		{
		}

		internal static string InvertChars(string str)
		{
			string result = "";
			// Each char's low byte is subtracted from 255, so 'A' (65) becomes char 190; applying
			// it twice restores any string whose chars are all below 256, and an empty string
			// gives an empty result.
			for (int i = 0; i < str.Length; i++) result += (char)(255 - (byte)str[i]);
			return result;
		}

        internal static string DecodeString(string str)
        {
            // Input that is not valid Base64 makes FromBase64String throw FormatException; the
            // bytes are read as UTF-16 little-endian, two per char, so "QQA=" yields "A".
            byte[] buffer = System.Convert.FromBase64String(str);
            return System.Text.Encoding.Unicode.GetString(buffer, 0, buffer.Length);
        }

        internal static void ShowNotice()
        {
            if(!bNotHit)
            {
            	bNotHit = true;
	            // Any exception from showing the box is swallowed, so the caller continues either
	            // way.
	            try
	            {
		            MessageBox.Show("请勿转载！Please download resources only from http://RaldeTor.com.  Please distribute directly from the source RaldeTor.com, not from a redirect by the customer.  To get the source, right-click 'Install CS3 Lock Library.msi' on the web page and select 'Save Target As...'.  By using this unauthorized copy of  the package, you may no longer receive support nor upgrade this edition.  Please contact support@raldetor.com for copying, selling, or installing.", "Lock System");
	            }
                catch
                {
                }
            }
        }

        internal static void VerifyNativeImage()
        {
			if(!bNotHit2)
			{
				bNotHit2 = true;
				string sAssemblyFullPathName = typeof(ProtectionRuntime).Assembly.Location.ToString();

				Int32 BaseAddress = 0;

				
				Process CurrentProcess = Process.GetCurrentProcess();
	
		
				// A module matches only when its FileName equals the assembly Location exactly,
				// case included; a module whose check throws DllNotFoundException is skipped.
				for (int ic=0;ic<CurrentProcess.Modules.Count;ic++) 
				{
					try
					{
						if (CurrentProcess.Modules[ic].FileName.ToString()==sAssemblyFullPathName.ToString()) 
						{
							// The module's base address is passed to the native call as a 32-bit
							// value.
							BaseAddress = CurrentProcess.Modules[ic].BaseAddress.ToInt32();
							bool bReturn = false;
							try
							{
								// ABa8 is tried first; e is tried only if loading the library
								// throws DllNotFoundException, and if e also throws, the message
								// box and exit request follow.
								bReturn = ABa8(sAssemblyFullPathName, BaseAddress);
							}
							catch (DllNotFoundException)
							{
								try
								{
									bReturn = e(sAssemblyFullPathName, BaseAddress);
								}
								catch (DllNotFoundException)
								{
									try
									{
										MessageBox.Show("Can't find native library!  Please install the  native library to your local directory or to your system(32) directory.", "'studyCache_nat.dll' not found!");
										// Exit tells the message loops to close, and DoEvents then
										// lets pending messages run.
										Application.Exit();
										Application.DoEvents();
			
									}
									catch
									{
									}
								}
							}
							// The loop stops at the first matching module, whatever the native
							// call returned.
							break;
						}
					}
					catch (DllNotFoundException)
					{
					}
				}
			}
		}

    }
}
