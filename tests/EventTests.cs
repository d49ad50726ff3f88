/*
 * Tests that each _DMapEvents call made through an AxMapEventMulticaster built on an AxMap raises
 * the matching AxMap event, with the call's arguments in the event args. Each test subscribes
 * handlers that append to a shared list, calls the sink, then compares the list in order.
 */
using System.Collections.Generic;
using AxMapWinGIS;
using Xunit;

public class EventTests
{
	/// <summary>
	/// xUnit makes a new class instance for each test, so every test starts with a fresh map and an
	/// empty list.
	/// </summary>
	AxMap map = new AxMap();
	List<object> got = new List<object>();

	MapWinGIS._DMapEvents sink;

	public EventTests()
	{
		// The sink wraps this map; its calls are what the tests expect to see as map events.
		sink = new AxMapEventMulticaster(map);
	}

	[Fact]
	public void MouseEventsReachTheMapWithTheirValues()
	{
		// Ending with s == map checks that the event's sender is the map itself.
		map.MouseDownEvent += (s, e) => got.Add($"down {e.button} {e.shift} {e.x} {e.y} {s == map}");
		map.MouseMoveEvent += (s, e) => got.Add($"move {e.button} {e.shift} {e.x} {e.y} {s == map}");
		map.MouseUpEvent += (s, e) => got.Add($"up {e.button} {e.shift} {e.x} {e.y} {s == map}");
		sink.MouseDown(1, 2, 3, 4);
		sink.MouseMove(0, 1, 5, 6);
		sink.MouseUp(2, 0, 7, 8);
		Assert.Equal(new object[] { "down 1 2 3 4 True", "move 0 1 5 6 True", "up 2 0 7 8 True" }, got);
	}

	[Fact]
	public void SelectBoxEventsReachTheMap()
	{
		map.SelectBoxDrag += (s, e) => got.Add($"drag {e.left} {e.right} {e.bottom} {e.top}");
		map.SelectBoxFinal += (s, e) => got.Add($"final {e.left} {e.right} {e.bottom} {e.top}");
		sink.SelectBoxDrag(1, 2, 3, 4);
		sink.SelectBoxFinal(5, 6, 7, 8);
		Assert.Equal(new object[] { "drag 1 2 3 4", "final 5 6 7 8" }, got);
	}

	[Fact]
	public void MapNotificationsReachTheMap()
	{
		map.DblClick += (s, e) => got.Add("dblclick");
		map.ExtentsChanged += (s, e) => got.Add("extents");
		map.OnDrawBackBuffer += (s, e) => got.Add(e.backBuffer);
		map.MapStateEvent += (s, e) => got.Add(e.layerHandle);
		map.FileDropped += (s, e) => got.Add(e.filename);
		sink.DblClick();
		sink.ExtentsChanged();
		sink.OnDrawBackBuffer(7);
		sink.MapState(3);
		sink.FileDropped("a.shp");
		// The list mixes strings and ints because these handlers add the raw payload values.
		Assert.Equal(new object[] { "dblclick", "extents", 7, 3, "a.shp" }, got);
	}

	[Fact]
	public void EventsWithNoHandlerAreDropped()
	{
		sink.MouseDown(1, 0, 2, 3);
		sink.SelectBoxFinal(1, 2, 3, 4);
		sink.ExtentsChanged();
		sink.FileDropped("a.shp");
	}
}
