/*
 * Holds a remote file's name as a read/write property.
 */
using System.Net.Sockets;

namespace FTPClient
{
	public class FTPFile
	{
		private string name;
		
		public string Name
		{
			get{return this.name;}
			set{this.name = value;}
		}
	}
}
