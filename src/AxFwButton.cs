/*
 * Wraps the COM button control with the class id below in a Windows Forms AxHost and exposes it as
 * a .NET control. Properties forward to the ocx interface that AttachInterfaces obtains. Most of
 * them throw InvalidActiveXStateException while ocx is null, but BackColor, Font and ForeColor
 * fall back to the base control's values instead. CreateSink connects an
 * AxFwButtonEventMulticaster to the control's _FwButtonEvents connection point, which means it
 * depends on ocx already being set. COM callbacks then pass through the multicaster into the
 * internal Raise methods, which fire the public events, and DetachSink disconnects the cookie.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

[assembly : System.Security.AllowPartiallyTrustedCallers()]

namespace AxFWBUTTONLib
{
	[AxHost.ClsidAttribute("{8cb0e27c-b4a5-454c-a182-8ee3579447bd}")]
	[DesignTimeVisible(true)]
	[DefaultEvent("OnButtonDown")]
	public class AxFwButton : AxHosting.NewAxHost
	{
		/// <summary>
		/// Null until AttachInterfaces succeeds. A failed cast is swallowed and leaves it null, so
		/// every wrapper property then throws or falls back.
		/// </summary>
		private FWBUTTONLib.IFwButton3 ocx;
		/// <summary>
		/// Created in CreateSink and kept in a field alongside the cookie that binds it to the
		/// control.
		/// </summary>
		private AxFwButtonEventMulticaster eventMulticaster;
		/// <summary>
		/// Null until CreateSink succeeds. If it is still null, the NullReferenceException from
		/// Disconnect in DetachSink is absorbed by the empty catch.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;
	
		/// <summary>
		/// Passes the same class id as the ClsidAttribute through NewAxHost to AxHost, which uses
		/// it to create the COM control.
		/// </summary>
		public AxFwButton() : base("8cb0e27c-b4a5-454c-a182-8ee3579447bd") {}

		/// <summary>
		/// Each plain wrapper property such as this one checks ocx on get and on set. When ocx is
		/// null, the exception names the property and the access kind.
		/// </summary>
		[Bindable(BindableSupport.Yes)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(-520)]
		public virtual FWBUTTONLib.fwAppearance Appearance
		{
			get 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Appearance", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Appearance;
			}
			set 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Appearance", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Appearance = value;
			}
		}

		[Bindable(BindableSupport.Yes)]
		[DispId(-501)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ComAliasName("System.UInt32")]
		public override Color BackColor
		{
			get 
			{
				// Reads the control only when it exists and PropsValid() holds. Otherwise it
				// returns the value that base stored, for example before the control is created.
				if (ocx != null && PropsValid())
				{
					return GetColorFromOleColor(ocx.BackColor);
				}
				return base.BackColor;
			}
			set 
			{
				// Stores the value in base first, so it survives when there is no control yet.
				// Then it converts the value to an OLE color and pushes it.
				base.BackColor = value;
				if (ocx != null)
				{
					ocx.BackColor = GetOleColorFromColor(value);
				}
			}
		}

		[Bindable(BindableSupport.Yes)]
		[DispId(-512)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ComAliasName("stdole.IFontDisp")]
		public override Font Font
		{
			get 
			{
				if (ocx != null && PropsValid())
				{
					// Converts the control's IFont into a Font. Without a control, the base Font
					// is returned.
					return GetFontFromIFont(ocx.Font);
				}
				return base.Font;
			}
			set 
			{
				base.Font = value;
				if (ocx != null)
				{
					// The cast is needed because the control's property is typed as IFontDisp,
					// while GetIFontFromFont returns a more general type.
					ocx.Font = (stdole.IFontDisp)GetIFontFromFont(value);
				}
			}
		}

		[Bindable(BindableSupport.Yes)]
		[DispId(-513)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ComAliasName("System.UInt32")]
		public override Color ForeColor
		{
			get 
			{
				if (ocx != null && PropsValid())
				{
					return GetColorFromOleColor(ocx.ForeColor);
				}
				return base.ForeColor;
			}
			set 
			{
				base.ForeColor = value;
				if (ocx != null)
				{
					ocx.ForeColor = GetOleColorFromColor(value);
				}
			}
		}

		[Bindable(BindableSupport.Yes)]
		[DispId(-518)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Caption
		{
			get 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Caption;
			}
			set 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Caption = value;
			}
		}

		[Bindable(BindableSupport.Yes)]
		[DispId(-523)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ComAliasName("stdole.IPictureDisp")]
		public virtual Image Picture
		{
			get 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Picture", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				// Converts the control's IPictureDisp into an Image, and the setter converts the
				// other way. Unlike the color properties, neither direction has a fallback.
				return GetPictureFromIPicture(ocx.Picture);
			}
			set 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Picture", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Picture = (stdole.IPictureDisp)GetIPictureFromPicture(value);
			}
		}

		[Bindable(BindableSupport.Yes)]
		[DispId(513)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual FWBUTTONLib.fwPresentation Presentation
		{
			get 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Presentation", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Presentation;
			}
			set 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Presentation", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Presentation = value;
			}
		}

		[Bindable(BindableSupport.Yes)]
		[DispId(500)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int LocaleID
		{
			get 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("LocaleID", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.LocaleID;
			}
			set 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("LocaleID", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.LocaleID = value;
			}
		}

		[Bindable(BindableSupport.Yes)]
		[DispId(511)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual FWBUTTONLib.fwHorizontalAlign HorizontalAlign
		{
			get 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HorizontalAlign", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.HorizontalAlign;
			}
			set 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HorizontalAlign", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.HorizontalAlign = value;
			}
		}

		[Bindable(BindableSupport.Yes)]
		[DispId(512)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual FWBUTTONLib.fwVerticalAlign VerticalAlign
		{
			get 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("VerticalAlign", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.VerticalAlign;
			}
			set 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("VerticalAlign", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.VerticalAlign = value;
			}
		}

		/// <summary>
		/// Typed as object, so whatever the control returns or accepts passes through unconverted.
		/// </summary>
		[Bindable(BindableSupport.Yes)]
		[DispId(501)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object Index
		{
			get 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Index", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.Index;
			}
			set 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Index", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Index = value;
			}
		}

		[Bindable(BindableSupport.Yes)]
		[DispId(505)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual short FocusWidth
		{
			get 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FocusWidth", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.FocusWidth;
			}
			set 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FocusWidth", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.FocusWidth = value;
			}
		}

		[Bindable(BindableSupport.Yes)]
		[DispId(506)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ComAliasName("System.UInt32")]
		public virtual Color FocusColor
		{
			get 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FocusColor", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				// Converts from an OLE color. Unlike BackColor, this property throws rather than
				// falling back when ocx is null.
				return GetColorFromOleColor(ocx.FocusColor);
			}
			set 
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FocusColor", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.FocusColor = GetOleColorFromColor(value);
			}
		}

        /// <summary>
        /// These events are raised only by the Raise methods below, which the multicaster calls
        /// from COM callbacks.
        /// </summary>
        public event EventHandler OnButtonDown;
        public event EventHandler OnButtonUp;
        public event EventHandler OnClick;

        protected override void CreateSink()
		{
			try 
			{
				eventMulticaster = new AxFwButtonEventMulticaster(this);
				// Registers eventMulticaster with the control's connection point for
				// _FwButtonEvents. If this throws, the empty catch leaves the control without
				// events and leaves cookie unset.
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(FWBUTTONLib._FwButtonEvents));
			}
			catch
			{
			}
		}

		protected override void DetachSink()
		{
			try 
			{
				// Ends the connection made in CreateSink, so the control stops calling into the
				// multicaster. Any exception is absorbed.
				cookie.Disconnect();
			}
			catch
			{
			}
		}
		
		protected override void AttachInterfaces()
		{
			try 
			{
				// Casts to IFwButton3. If the control lacks that interface, ocx stays null.
				ocx = (FWBUTTONLib.IFwButton3)GetOcx();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Does nothing when there are no subscribers. It is internal so that the multicaster can
		/// reach the event.
		/// </summary>
		internal void RaiseOnOnButtonDown(object sender, EventArgs e)
		{
			if (OnButtonDown != null) OnButtonDown(sender, e);
		}

		internal void RaiseOnOnButtonUp(object sender, EventArgs e)
		{
			if (OnButtonUp != null) OnButtonUp(sender, e);
		}

		internal void RaiseOnOnClick(object sender, EventArgs e)
		{
			if (OnClick != null) OnClick(sender, e);
		}

	}

	/// <summary>
	/// With ClassInterfaceType.None, COM sees this class only through the _FwButtonEvents interface
	/// it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxFwButtonEventMulticaster : FWBUTTONLib._FwButtonEvents
	{
		private AxFwButton parent;

		public AxFwButtonEventMulticaster(AxFwButton parent)
		{
			this.parent = parent;
		}

		public virtual void OnButtonDown()
		{
			// Passes the hosting AxFwButton as sender, not this multicaster, and creates a fresh
			// EventArgs for each callback.
			parent.RaiseOnOnButtonDown(parent, new EventArgs());
		}

		public virtual void OnButtonUp()
		{
			parent.RaiseOnOnButtonUp(parent, new EventArgs());
		}

		public virtual void OnClick()
		{
			parent.RaiseOnOnClick(parent, new EventArgs());
		}

	}
}
