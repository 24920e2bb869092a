/*
 * Tests AxFwButton with no ActiveX control created: the multicaster raises each event singly with
 * the button as sender, Caption throws while base control properties round-trip, and a NewAxHost
 * subclass checks how WndProc treats a failing DefWndProc.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AxHosting;
using Xunit;

namespace AxFWBUTTONLib.Tests
{
	public class AxFwButtonTests
	{
		[Fact]
		public void EventMulticasterRaisesOnlyTheMatchingEventWithTheControlAsSender()
		{
			AxFwButton button = new AxFwButton();
			List<string> raised = new List<string>();
			button.OnButtonDown += (sender, e) => { Assert.Same(button, sender); raised.Add("OnButtonDown"); };
			button.OnButtonUp += (sender, e) => { Assert.Same(button, sender); raised.Add("OnButtonUp"); };
			button.OnClick += (sender, e) => { Assert.Same(button, sender); raised.Add("OnClick"); };
			AxFwButtonEventMulticaster sink = new AxFwButtonEventMulticaster(button);

			// After each sink call the list must grow by exactly one entry, so it checks order as
			// well as count.
			sink.OnButtonDown();
			Assert.Equal(new[] { "OnButtonDown" }, raised);
			sink.OnButtonUp();
			Assert.Equal(new[] { "OnButtonDown", "OnButtonUp" }, raised);
			sink.OnClick();
			Assert.Equal(new[] { "OnButtonDown", "OnButtonUp", "OnClick" }, raised);
		}

		[Fact]
		public void WithoutAnActiveXControlOnlyTheBaseControlsPropertiesWork()
		{
			AxFwButton button = new AxFwButton();
			// Caption goes through the ActiveX interface, which is not there before the control is
			// created, so the getter and setter both throw.
			Assert.Throws<AxHost.InvalidActiveXStateException>(() => button.Caption);
			Assert.Throws<AxHost.InvalidActiveXStateException>(() => button.Caption = "Press me");

			Font font = new Font(FontFamily.GenericSansSerif, 14f);
			button.BackColor = Color.Red;
			button.ForeColor = Color.Navy;
			button.Font = font;
			Assert.Equal(Color.Red, button.BackColor);
			Assert.Equal(Color.Navy, button.ForeColor);
			Assert.Equal(font, button.Font);
		}

		/// <summary>
		/// 0x002C is WM_MEASUREITEM, which WndProc hands to DefWndProc a second time after the
		/// first call throws; 0x000F, WM_PAINT, gets no second call, and Send must not throw for
		/// either.
		/// </summary>
		[Theory]
		[InlineData(0x002C, 2)]
		[InlineData(0x000F, 1)]
		public void WndProcHandsOnlyMeasureItemToDefWndProcWhenAxHostThrows(int msg, int defWndProcCalls)
		{
			ThrowingAxHost host = new ThrowingAxHost();
			Message message = Message.Create(IntPtr.Zero, msg, IntPtr.Zero, IntPtr.Zero);
			host.Send(ref message);
			Assert.Equal(defWndProcCalls, host.DefWndProcCalls);
		}

		private class ThrowingAxHost : NewAxHost
		{
			public int DefWndProcCalls;

			public ThrowingAxHost() : base("8cb0e27c-b4a5-454c-a182-8ee3579447bd") {}

			public void Send(ref Message msg)
			{
				WndProc(ref msg);
			}

			protected override void DefWndProc(ref Message msg)
			{
				// The post-increment tests the old count, so only the first call throws and later
				// calls just count.
				if (DefWndProcCalls++ == 0)
				{
					throw new InvalidOperationException("AxHost failed");
				}
			}
		}
	}
}
