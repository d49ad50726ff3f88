/*
 * Turns the COM event callbacks of a hosted ActiveX map control into ordinary .NET events. When
 * AxHost builds the event sink, AxMap connects an AxMapEventMulticaster to the control's
 * connection point for MapWinGIS._DMapEvents. Each callback the control makes on that sink wraps
 * its arguments in a small event-data object and passes it to an internal Raise method on AxMap.
 * That method fires the matching public event, with the AxMap as sender. The cookie held by AxMap
 * ties the connection's lifetime to the CreateSink and DetachSink overrides.
 */
using AxHost = System.Windows.Forms.AxHost;
using System;
using Microsoft.Win32;
namespace AxMapWinGIS
{
	#region _DMapEvents_OnDrawBackBufferEventHandler
	/// <summary>
	/// The event-data classes here and below do not derive from EventArgs, so handlers read their
	/// public fields directly.
	/// </summary>
	public delegate void _DMapEvents_OnDrawBackBufferEventHandler(object sender, 
		AxMapWinGIS._DMapEvents_OnDrawBackBufferEvent e);
	public class _DMapEvents_OnDrawBackBufferEvent
	{
		/// <summary>
		/// Integer received from the control's OnDrawBackBuffer callback, stored unchanged.
		/// </summary>
		public int backBuffer;
		public _DMapEvents_OnDrawBackBufferEvent(int backBuffer)
		{
				this.backBuffer = backBuffer;
		}

	}
	#endregion
	#region _DMapEvents_MapStateEventHandler
	public delegate void _DMapEvents_MapStateEventHandler(object sender, 
		AxMapWinGIS._DMapEvents_MapStateEvent e);
	public class _DMapEvents_MapStateEvent
	{
		public int layerHandle;
		public _DMapEvents_MapStateEvent(int layerHandle)
		{
				this.layerHandle = layerHandle;
		}

	}
	#endregion
	#region _DMapEvents_FileDroppedEventHandler
	public delegate void _DMapEvents_FileDroppedEventHandler(object sender, 
		AxMapWinGIS._DMapEvents_FileDroppedEvent e);
	public class _DMapEvents_FileDroppedEvent
	{
		/// <summary>
		/// Copied straight from the control's callback with no check, so it can be null or empty if
		/// the control passes that.
		/// </summary>
		public string filename;
		public _DMapEvents_FileDroppedEvent(string filename)
		{
				this.filename = filename;
		}

	}
	#endregion
	#region _DMapEvents_MouseEventHandlers
	/// <summary>
	/// If these events were renamed to MouseDown, MouseMove and MouseUp, they would hide the
	/// Control events of the same names that AxHost inherits.
	/// </summary>
	public delegate void _DMapEvents_MouseDownEventHandler(object sender, 
		AxMapWinGIS._DMapEvents_MouseDownEvent e);
	public delegate void _DMapEvents_MouseMoveEventHandler(object sender, 
		AxMapWinGIS._DMapEvents_MouseMoveEvent e);
	public delegate void _DMapEvents_MouseUpEventHandler(object sender, 
		AxMapWinGIS._DMapEvents_MouseUpEvent e);
	public class _DMapEvents_MouseDownEvent
	{
		/// <summary>
		/// Button and shift are the 16-bit values from the COM callback, kept as they are, with no
		/// mapping to MouseButtons or Keys.
		/// </summary>
		public short button;
		public short shift;
		public int x;
		public int y;
		public _DMapEvents_MouseDownEvent(short button, short shift, int x, int y)
		{
				this.button = button;
				this.shift = shift;
				this.x = x;
				this.y = y;
		}

	}
	public class _DMapEvents_MouseMoveEvent
	{
		public short button;
		public short shift;
		public int x;
		public int y;
		public _DMapEvents_MouseMoveEvent(short button, short shift, int x, int y)
		{
				this.button = button;
				this.shift = shift;
				this.x = x;
				this.y = y;
		}

	}
	public class _DMapEvents_MouseUpEvent
	{
		public short button;
		public short shift;
		public int x;
		public int y;
		public _DMapEvents_MouseUpEvent(short button, short shift, int x, int y)
		{
				this.button = button;
				this.shift = shift;
				this.x = x;
				this.y = y;
		}

	}
	#endregion
	#region _DMapEvents_SelectBoxEventHandlers
	public delegate void _DMapEvents_SelectBoxDragEventHandler(object sender, 
		AxMapWinGIS._DMapEvents_SelectBoxDragEvent e);
	public delegate void _DMapEvents_SelectBoxFinalEventHandler(object sender, 
		AxMapWinGIS._DMapEvents_SelectBoxFinalEvent e);
	public class _DMapEvents_SelectBoxDragEvent
	{
		/// <summary>
		/// The fields keep the callback's argument order, which is left, right, bottom, top, not
		/// the left, top order used by Rectangle.
		/// </summary>
		public int left;
		public int right;
		public int bottom;
		public int top;
		public _DMapEvents_SelectBoxDragEvent(int left, int right, int bottom, int top)
		{
				this.left = left;
				this.right = right;
				this.bottom = bottom;
				this.top = top;
		}

	}
	public class _DMapEvents_SelectBoxFinalEvent
	{
		public int left;
		public int right;
		public int bottom;
		public int top;
		public _DMapEvents_SelectBoxFinalEvent(int left, int right, int bottom, int top)
		{
				this.left = left;
				this.right = right;
				this.bottom = bottom;
				this.top = top;
		}

	}
	#endregion
	/// <summary>
	/// Public events are fired only through the internal Raise methods, which the sink calls.
	/// </summary>
	public class AxMap : AxHost
	{
		/// <summary>
		/// Set by CreateSink and used by DetachSink to end the same connection.
		/// </summary>
		AxHost.ConnectionPointCookie cookie;
		/// <summary>
		/// The string is the class identifier that AxHost uses to create the underlying ActiveX
		/// control.
		/// </summary>
		public AxMap() : base("54f4c2f7-ed40-43b7-9d6f-e45965df7f95")
		{
		}

		public event System.EventHandler DblClick;
		public event System.EventHandler ExtentsChanged;
		public event _DMapEvents_OnDrawBackBufferEventHandler OnDrawBackBuffer;
		public event _DMapEvents_MapStateEventHandler MapStateEvent;
		public event _DMapEvents_FileDroppedEventHandler FileDropped;
		public event _DMapEvents_SelectBoxDragEventHandler SelectBoxDrag;
		public event _DMapEvents_SelectBoxFinalEventHandler SelectBoxFinal;
		public event _DMapEvents_MouseDownEventHandler MouseDownEvent;
		public event _DMapEvents_MouseMoveEventHandler MouseMoveEvent;
		public event _DMapEvents_MouseUpEventHandler MouseUpEvent;
		/// <summary>
		/// The null-conditional invoke means a callback with no subscribers does nothing. These
		/// methods are internal, so only code in this assembly, such as the multicaster, can fire
		/// the events.
		/// </summary>
		internal void RaiseOnDblClick(object sender, System.EventArgs e) { DblClick?.Invoke(sender, e); }
		internal void RaiseOnExtentsChanged(object sender, System.EventArgs e) { ExtentsChanged?.Invoke(sender, e); }
		internal void RaiseOnOnDrawBackBuffer(object sender, _DMapEvents_OnDrawBackBufferEvent e) { OnDrawBackBuffer?.Invoke(sender, e); }
		internal void RaiseOnMapStateEvent(object sender, _DMapEvents_MapStateEvent e) { MapStateEvent?.Invoke(sender, e); }
		internal void RaiseOnFileDropped(object sender, _DMapEvents_FileDroppedEvent e) { FileDropped?.Invoke(sender, e); }
		internal void RaiseOnSelectBoxDrag(object sender, _DMapEvents_SelectBoxDragEvent e) { SelectBoxDrag?.Invoke(sender, e); }
		internal void RaiseOnSelectBoxFinal(object sender, _DMapEvents_SelectBoxFinalEvent e) { SelectBoxFinal?.Invoke(sender, e); }
		internal void RaiseOnMouseDownEvent(object sender, _DMapEvents_MouseDownEvent e) { MouseDownEvent?.Invoke(sender, e); }
		internal void RaiseOnMouseMoveEvent(object sender, _DMapEvents_MouseMoveEvent e) { MouseMoveEvent?.Invoke(sender, e); }
		internal void RaiseOnMouseUpEvent(object sender, _DMapEvents_MouseUpEvent e) { MouseUpEvent?.Invoke(sender, e); }

		/// <summary>
		/// AxHost calls this once the control exists. The multicaster is registered as the sink for
		/// the _DMapEvents connection point, and from then on the control calls its methods.
		/// </summary>
		protected override void CreateSink()
		{
			cookie = new AxHost.ConnectionPointCookie(GetOcx(),
				new AxMapEventMulticaster(this), typeof(MapWinGIS._DMapEvents));
		}

		/// <summary>
		/// Disconnecting the stored cookie stops the control from calling the multicaster after
		/// AxHost detaches.
		/// </summary>
		protected override void DetachSink()
		{
			cookie.Disconnect();
		}
	}
	/// <summary>
	/// Each interface method builds the event data from its arguments and forwards it to the
	/// parent, so handlers see the AxMap, not this object, as sender.
	/// </summary>
	public class AxMapEventMulticaster : MapWinGIS._DMapEvents
	{
		/// <summary>
		/// Set once in the constructor. Every forwarded event goes through this reference.
		/// </summary>
		AxMap parent;
		public AxMapEventMulticaster(AxMap parent)
		{
				this.parent = parent;
		}

		/// <summary>
		/// The methods are virtual so a subclass can intercept a callback before it reaches AxMap.
		/// </summary>
		public virtual void DblClick()
		{
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnDblClick(parent,e);
		 }
			
		public virtual void OnDrawBackBuffer(int backBuffer)
		{
			_DMapEvents_OnDrawBackBufferEvent e = new _DMapEvents_OnDrawBackBufferEvent(backBuffer);
			parent.RaiseOnOnDrawBackBuffer(parent,e);
		 }
			
		public virtual void MapState(int layerHandle)
		{
			_DMapEvents_MapStateEvent e = new _DMapEvents_MapStateEvent(layerHandle);
			parent.RaiseOnMapStateEvent(parent,e);
		 }
			
		public virtual void ExtentsChanged()
		{
			System.EventArgs e = new System.EventArgs();
			parent.RaiseOnExtentsChanged(parent,e);
		 }
			
		/// <summary>
		/// For example, SelectBoxDrag(10, 50, 80, 20) produces left 10, right 50, bottom 80, top
		/// 20, because the arguments are passed through positionally.
		/// </summary>
		public virtual void SelectBoxDrag(int left, int right, int bottom, int top)
		{
			_DMapEvents_SelectBoxDragEvent e = 
				new _DMapEvents_SelectBoxDragEvent(left, right, bottom, top);
			parent.RaiseOnSelectBoxDrag(parent,e);
		 }
			
		public virtual void SelectBoxFinal(int left, int right, int bottom, int top)
		{
			_DMapEvents_SelectBoxFinalEvent e = 
				new _DMapEvents_SelectBoxFinalEvent(left, right, bottom, top);
			parent.RaiseOnSelectBoxFinal(parent,e);
		 }
			
		public virtual void FileDropped(string filename)
		{
			_DMapEvents_FileDroppedEvent e = new _DMapEvents_FileDroppedEvent(filename);
			parent.RaiseOnFileDropped(parent,e);
		 }
			
		public virtual void MouseMove(short button, short shift, int x, int y)
		{
			_DMapEvents_MouseMoveEvent e = 
				new _DMapEvents_MouseMoveEvent(button, shift, x, y);
			parent.RaiseOnMouseMoveEvent(parent,e);
		}
			
		public virtual void MouseUp(short button, short shift, int x, int y)
		{
			_DMapEvents_MouseUpEvent e = 
				new _DMapEvents_MouseUpEvent(button, shift, x, y);
			parent.RaiseOnMouseUpEvent(parent,e);
		}
			
		/// <summary>
		/// The arguments are passed through in order. Swapping x and y here would swap them for
		/// every MouseDownEvent handler.
		/// </summary>
		public virtual void MouseDown(short button, short shift, int x, int y)
		{
			_DMapEvents_MouseDownEvent e = 
				new _DMapEvents_MouseDownEvent(button, shift, x, y);
			parent.RaiseOnMouseDownEvent(parent,e);
		}
	 }
}
