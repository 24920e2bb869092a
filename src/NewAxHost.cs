/*
 * Hosts ActiveX controls. If base message handling throws and the message id is 0x002C, the
 * default window procedure handles it.
 */
using System;
using System.Windows.Forms;

namespace AxHosting
{
	public class NewAxHost : AxHost
	{
		public NewAxHost(String guid) : base(guid) {}	
		protected override void WndProc(ref Message msg)	
		{
				try {

			base.WndProc(ref msg);				
				} 
				catch
			{
				if ( msg.Msg == 0x002C )
				{
				DefWndProc(ref msg);
				}				
			}	
		}
	}	
}
