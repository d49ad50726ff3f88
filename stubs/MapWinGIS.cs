// Stand-in for the MapWinGIS control's type library: the Map control's event
// interface only. The control itself is Windows-only COM.
namespace MapWinGIS
{
	public interface _DMapEvents
	{
		void DblClick();
		void OnDrawBackBuffer(int backBuffer);
		void MapState(int layerHandle);
		void ExtentsChanged();
		void SelectBoxDrag(int left, int right, int bottom, int top);
		void SelectBoxFinal(int left, int right, int bottom, int top);
		void FileDropped(string filename);
		void MouseMove(short button, short shift, int x, int y);
		void MouseUp(short button, short shift, int x, int y);
		void MouseDown(short button, short shift, int x, int y);
	}
}
