/*
 * Creates an AxFwButton with console handlers on its three events, plays a press through an
 * AxFwButtonEventMulticaster, then sets colors from the first two arguments and tries the third as
 * the caption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxFWBUTTONLib;

namespace Example
{
	public class Program
	{
		public static void Main(string[] args)
		{
			AxFwButton button = new AxFwButton();
			button.OnButtonDown += (sender, e) => Console.WriteLine("OnButtonDown");
			button.OnButtonUp += (sender, e) => Console.WriteLine("OnButtonUp");
			button.OnClick += (sender, e) => Console.WriteLine("OnClick");

			// The FwButton control's part of a press, which no OCX plays on Mono.
			AxFwButtonEventMulticaster control = new AxFwButtonEventMulticaster(button);
			control.OnButtonDown();
			control.OnButtonUp();
			control.OnClick();

			// Needs at least three arguments; an unknown color name gives an unknown color with
			// zero ARGB rather than an error.
			button.BackColor = Color.FromName(args[0]);
			button.ForeColor = Color.FromName(args[1]);
			Console.WriteLine("BackColor: " + button.BackColor);
			Console.WriteLine("ForeColor: " + button.ForeColor);

			try
			{
				button.Caption = args[2];
				Console.WriteLine("Caption: " + button.Caption);
			}
			catch (AxHost.InvalidActiveXStateException e)
			{
				Console.WriteLine("Caption: " + e.Message);
			}
		}
	}
}
