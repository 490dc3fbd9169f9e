using UnityEngine;
using System;
using System.IO;
using System.Diagnostics;

[System.Serializable]
public class Shell : MonoBehaviour
{
	public static Process shellp(string filename, string arguments)
	{
		Process proc = new Process();
        proc.StartInfo.Arguments = arguments;
        proc.StartInfo.CreateNoWindow = true;
        proc.StartInfo.UseShellExecute = false;
        proc.StartInfo.RedirectStandardOutput = true;
        proc.StartInfo.RedirectStandardInput = true;
        proc.StartInfo.RedirectStandardError = true;
        proc.StartInfo.FileName = filename;
        
        proc.Start();
        
        return proc;
	}
	
	public static string shell(string filename, string arguments)
	{
		// Output is read to the end before WaitForExit, since waiting first can block when the
		// child fills the output pipe.
		Process proc = shellp(filename, arguments);
		StreamReader stdOut = proc.StandardOutput;
						
		// Only standard output is returned; error output is read in the background and dropped, so
		// a child that fills the error pipe does not block.
		proc.BeginErrorReadLine();
		string ret = stdOut.ReadToEnd();
		
		proc.WaitForExit();
		proc.Close();
		
		return ret;	
	}
}
