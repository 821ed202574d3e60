/*
 * Lays out a list of entries as a fixed grid of equal cells for Unity's immediate-mode GUI and
 * tracks one selected index. Callers fill and edit the list through the entry methods, then call
 * Draw on each GUI event. Draw records its rect, hit-tests mouse presses against each cell,
 * updates the selection, and hands clicks, background and cell painting to optional callbacks
 * given at construction. Without those callbacks it draws plain boxes and labels. Cells are
 * numbered row by row. A separate set of coordinate helpers maps indices and cells to positions in
 * a space centred on the origin with y pointing up, unrelated to the GUI rect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GridBox<T>
{
	/// <summary>
	/// Entries in display order, where list position is the cell index. The List setters keep the
	/// caller's reference instead of copying it.
	/// </summary>
	private List<T> entryList = new List<T>();
	/// <summary>
	/// SelectEntry and the SelectedEntry setter set this to -1 when the entry is absent. The Remove
	/// methods reset it to 0 when they succeed.
	/// </summary>
	private int selected_index = 0;

	/// <summary>
	/// Rect passed to the latest Draw call, in the caller's GUI coordinates.
	/// </summary>
	private Rect area;

	#region grid config

	private int grid_num_col = 7;
	private int grid_num_row = 9;
	private int grid_num = 7 * 9;
	private float grid_width = 0.8f;
	private float grid_height = 0.8f;

	private Color background_color;
	private Color selected_grid_color;

	#endregion

	private System.Action<GridBox<T>, Rect> callback_drawBackground;
	private System.Action<GridBox<T>, int, Rect, bool> callback_drawGrid;
	/// <summary>
	/// Click callbacks receive the box, the clicked index, the index selected before the click, and
	/// the click count.
	/// </summary>
	private System.Action<GridBox<T>, int, int, int> callback_gridClick;
	private System.Action<GridBox<T>, int, int, int> callback_gridRightClick;

	private GUIStyle style = new GUIStyle();

	public GridBox(
		int colNum, int rowNum, float gridWidth, float gridHeight,
		System.Action<GridBox<T>, Rect> callback_drawBackground = null,
		System.Action<GridBox<T>, int, Rect, bool> callback_drawGrid = null,
		System.Action<GridBox<T>, int, int, int> callback_gridClick = null,
		System.Action<GridBox<T>, int, int, int> callback_gridRightClick = null)
	{
		style.fontStyle = FontStyle.Bold;
		style.normal.textColor = Color.white;
		this.grid_num_col = colNum;
		this.grid_num_row = rowNum;
		this.grid_num = grid_num_col * grid_num_row;
		this.grid_width = gridWidth;
		this.grid_height = gridHeight;
		this.background_color = Color.gray;
		this.selected_grid_color = Color.green;

		this.callback_drawBackground = callback_drawBackground;
		this.callback_drawGrid = callback_drawGrid;
		this.callback_gridClick = callback_gridClick;
		this.callback_gridRightClick = callback_gridRightClick;
	}

	#region properties API

	public int ColNum { get { return grid_num_col; } }
	public int RowNum { get { return grid_num_row; } }
	public int GridNum { get { return grid_num; } }
	public int EntryNum { get { return entryList.Count; } }

	public float GridWidth { get { return grid_width; } }
	public float GridHeight { get { return grid_height; } }
	public void IncGridWidth() { grid_width++; }
	/// <summary>
	/// Width changes in whole units, and a result at or below zero becomes 1, so 0.8 drops to -0.2
	/// and is reset to 1.
	/// </summary>
	public void DecGridWidth() { grid_width--; if (grid_width <= 0) grid_width = 1; }


	public int IndexOfEntry(T entry)
	{
		return entryList.IndexOf(entry);
	}

	public int CountEntry()
	{
		return entryList.Count;
	}

	public bool IsEmpty { get { return entryList.Count == 0; } }

	public void Sort()
	{
		entryList.Sort();
	}

	public bool HasEntry(T entry)
	{
		return entryList.Contains(entry);
	}

	public bool ContainsEntry(T entry)
	{
		return entryList.Contains(entry);
	}

	public T GetEntry(int index)
	{
		return entryList[index];
	}

	public List<T> GetEntryList()
	{
		return entryList;
	}

	public void SetEntryList(List<T> value)
	{
		// The caller's list itself is stored, so later changes made by the caller show in the
		// grid. Null becomes an empty list, and a selection past the new end falls back to 0.
		entryList = value;
		if (entryList == null) entryList = new List<T>();
		if (selected_index >= entryList.Count) selected_index = 0;
	}

	/// <summary>
	/// don't use array, use list
	/// </summary>
	/// <param name="value"></param>
	public void SetEntryList(T[] value)
	{
		if (value == null) entryList = new List<T>();
		else entryList = new List<T>(value);
		if (selected_index >= entryList.Count) selected_index = 0;
	}

	public void SetEntry(int index, T entry)
	{
		// Out-of-range indices are ignored without notice, and unlike ReplaceEntry this allows
		// duplicates.
		if (index >= entryList.Count || index < 0) return;

		entryList[index] = entry;
	}

	public void SelectEntry(T entry)
	{
		selected_index = entryList.IndexOf(entry);
	}

	public void ClickEntry(T entry)
	{
		int last = selected_index;
		SelectEntry(entry);
		// The callback fires only when the entry was found, with a click count of 1 and the
		// earlier selection as the previous index.
		if (selected_index >= 0 && callback_gridClick != null)
		{
			callback_gridClick(this, selected_index, last, 1);
		}
	}

	public void ClickIndex(int index)
	{
		int last = selected_index;
		// Indices at or past the entry count are ignored and fire no callback.
		if (index < this.CountEntry())
		{
			this.selected_index = index;
			if (callback_gridClick != null)
			{
				callback_gridClick(this, selected_index, last, 1);
			}
		}
	}

	public int SelectedIndex
	{
		set { this.selected_index = value; }
		get { return this.selected_index; }
	}

	public T SelectedEntry
	{
		set
		{
			int index = this.entryList.IndexOf(value);
			this.selected_index = index;
		}
		get { return this.entryList[this.selected_index]; }
	}

	public int AddEntry(T entry)
	{
		this.entryList.Add(entry);
		// IndexOf returns the first match, so adding a value already present selects the earlier
		// copy: adding B to [A, B] gives [A, B, B] and returns 1.
		this.selected_index = this.entryList.IndexOf(entry);
		return this.selected_index;
	}

	public bool ReplaceEntry(int index, T new_entry)
	{
		// Rejects a value already present anywhere in the list, including at the target index
		// itself, which keeps entries distinct.
		if (index >= 0 &&
			this.entryList.Count > index &&
			!this.entryList.Contains(new_entry))
		{
			this.entryList[index] = new_entry;
			return true;
		}
		return false;
	}

	public bool ReplaceSelectedEntry(T new_entry)
	{
		if (this.selected_index >= 0 &&
			this.entryList.Count > this.selected_index &&
			!this.entryList.Contains(new_entry))
		{
			this.entryList[this.selected_index] = new_entry;
			return true;
		}
		return false;
	}

	public bool RemoveEntry(T entry)
	{
		if (this.IndexOfEntry(entry) < 0)
		{
			return false;
		}
		this.entryList.Remove(entry);
		this.selected_index = 0;
		return true;
	}

	public bool RemoveSelectedEntry()
	{
		if (selected_index < 0)
		{
			return false;
		}

		try
		{
			// RemoveAt throws when the selection is past the end, and the catch turns that into a
			// false return.
			this.entryList.RemoveAt(selected_index);
			selected_index = 0;
			return true;
		}
		catch (Exception)
		{
		}
		finally
		{
		}

		return false;
	}

	public bool RemoveEntryByIndex(int index)
	{
		if (index < 0)
			return false;

		this.entryList.RemoveAt(index);
		this.selected_index = 0;
		return true;
	}

	public void ResetEntryList(List<T> newEntryList)
	{
		entryList = newEntryList;
		selected_index = 0;
	}

	public void ClearEntryList()
	{
		this.entryList.Clear();
	}
	#endregion

	#region draw & coordinate

	/// <summary>
	/// use this rect for mouse event
	/// </summary>
	/// <returns></returns>
	public Rect GetRect()
	{
		return area;
	}

	public Rect GetGridRect(int index)
	{
		OffsetCoord coord = index_to_coord(index);
		return GetGridRect(coord.col, coord.row);
	}

	public Rect GetGridRect(int col, int row)
	{
		// Local GUI layout grows right and down: with 0.8-sized cells, column 3 of row 1 starts at
		// (2.4, 0.8).
		return new Rect(
			col * this.grid_width,
			row * this.grid_height,
			this.grid_width,
			this.grid_height);
	}

	/// <summary>
	/// scroll事件无效.
	/// </summary>
	/// <param name="rect"></param>
	public void Draw(Rect rect)
	{
		area = rect;

		// Saved so each path can restore GUI.color after tinting the background and the selected
		// cell.
		Color gui_color_cache = GUI.color;

		// Inside the group, both cell rects and Event.mousePosition are relative to the group's
		// top-left corner, so GetGridRect's local rects can be hit-tested directly.
		GUI.BeginGroup(new Rect(area.x, area.y, area.width, area.height));

		// draw background
		GUI.color = this.background_color;
		GUI.Box(new Rect(0, 0, area.width, area.height), string.Empty);

		if (this.callback_drawBackground != null)
		{
			this.callback_drawBackground(this, new Rect(0, 0, area.width, area.height));
		}
		else
		{
			GUI.Box(new Rect(0, 0, area.width, area.height), string.Empty);
		}

		// for background
		GUI.color = gui_color_cache;
		
		// Negative sentinels mean no press in this event; only a MouseDown with button 0 or 1
		// replaces them.
		Vector2 mouse_left_position = new Vector2(-99, -99);
		Vector2 mouse_right_position = new Vector2(-99, -99);

		Event evt = Event.current;
		// Taken before the loop so every callback gets the selection as it stood before this
		// event.
		int last_index = selected_index;

		if (evt.type == EventType.MouseDown && UnityEngine.Event.current.button == 0)
		{
			mouse_left_position = evt.mousePosition;
		}

		if (evt.type == EventType.MouseDown && UnityEngine.Event.current.button == 1)
		{
			mouse_right_position = evt.mousePosition;
		}

		for (int i = 0; i < this.entryList.Count; ++i)
		{
			Rect grid_area = this.GetGridRect(i);

			// For left click event
			if (grid_area.Contains(mouse_left_position))
			{
				this.selected_index = i;

				if (this.callback_gridClick != null)
				{
					this.callback_gridClick(this, i, last_index, evt.clickCount);
				}
			}
			// For right click event
			if (grid_area.Contains(mouse_right_position))
			{
				this.selected_index = i;

				if (this.callback_gridRightClick != null)
				{
					this.callback_gridRightClick(this, i, last_index, evt.clickCount);
				}
			}

			bool draw_selected = this.selected_index == i;

			if (callback_drawGrid != null && CountEntry() > selected_index)
			{
				callback_drawGrid(this, i, grid_area, draw_selected);
			}
			else
			{
				// With no draw callback, the selected cell gets a tinted box and every cell gets a
				// label from its entry's ToString.
				GUI.color = draw_selected ? selected_grid_color : gui_color_cache;
				if (draw_selected) GUI.Box(grid_area, string.Empty);
				GUI.Label(grid_area, this.GetEntry(i).ToString());
			}
			GUI.color = gui_color_cache;
		}

		GUI.EndGroup();

		GUI.color = gui_color_cache;
	}
	#endregion

	#region coordinate

	public bool CheckIndex(int index)
	{
		// Checks against grid capacity, not entry count, so the index of an empty cell still
		// passes.
		return index >= 0 && index < (grid_num_row * grid_num_col);
	}

	public bool CheckPosition(float x, float y)
	{
		float box_width = grid_width * grid_num_col;
		float box_height = grid_height * grid_num_row;

		// The grid is treated as centred on the origin; with 7 columns of 0.8, accepted x runs
		// from -2.8 to 2.8.
		if (x < -box_width / 2 ||
			x > box_width / 2 ||
			y < -box_height / 2 ||
			y > box_height / 2)
		{
			return false;
		}
		return true;
	}

	private bool CheckOffsetCoord(int col, int row)
	{
		if (col < 0 ||
			row < 0 ||
			col > this.grid_num_col ||
			row > this.grid_num_row)
		{
			return false;
		}

		return true;
	}

	public int OffsetCoordToIndex(int col, int row)
	{
		return coord_to_index(col, row);
	}

	int coord_to_index(int col, int row)
	{
		if (!CheckOffsetCoord(col, row)) return -1;

		// Row-major: with 7 columns, column 3 of row 1 is index 10.
		return row * grid_num_col + col;
	}

	Vector3 coord_to_pivot(int col, int row)
	{
		if (!CheckOffsetCoord(col, row)) return Vector3.zero;

		float box_width = grid_width * grid_num_col / 2f;
		float box_height = grid_height * grid_num_row / 2f;

		// Returns the cell centre, counting rows down from the top while y grows upward; in a 7x9
		// grid of 0.8 cells, column 0 row 0 gives (-2.4, 3.2, 0).
		return new Vector3(
			col * this.grid_width + this.grid_width / 2 - box_width,
			(this.grid_num_row - row - 1) * this.grid_height + this.grid_height / 2 - box_height,
			0
		);
	}

	public Vector3 CoordToPivot(int col, int row)
	{
		return coord_to_pivot(col, row);
	}

	Vector3 index_to_pivot(int index)
	{
		if (!CheckIndex(index)) return Vector3.zero;

		OffsetCoord coord = index_to_coord(index);

		Vector3 position = coord_to_pivot(coord.col, coord.row);

		return position;
	}

	public Vector3 IndexToPivot(int index)
	{
		return index_to_pivot(index);
	}

	OffsetCoord index_to_coord(int index)
	{
		if (!CheckIndex(index)) return OffsetCoord.invalid;

		// The same row-major split in reverse: with 7 columns, index 10 gives row 1 and column 3.
		int row = index / grid_num_col;
		int col = index % grid_num_col;

		return OffsetCoord.Gen(row, col);
	}

	public OffsetCoord IndexToOffsetCoord(int index)
	{
		return index_to_coord(index);
	}

	int position_to_index(float x, float y)
	{
		if (!CheckPosition(x, y)) return -1;

		OffsetCoord coord = position_to_coord(x, y);
		return coord_to_index(coord.col, coord.row);
	}

	public int PositionToIndex(float x, float y)
	{
		return position_to_index(x, y);
	}

	OffsetCoord position_to_coord(float x, float y)
	{
		if (!CheckPosition(x, y)) return OffsetCoord.invalid;

		float box_width = grid_width * grid_num_col / 2f;
		float box_height = grid_height * grid_num_row / 2f;

		// Inverse of coord_to_pivot: shift by the half extents, divide by cell size, truncate,
		// then flip the row; in a 7x9 grid of 0.8 cells, (0, 3.5) gives column 3 and row 9 - 8 - 1
		// = 0.
		int col = (int)((x + box_width) / grid_width);
		int row = grid_num_row - (int)((y + box_height) / grid_height) - 1;

		return OffsetCoord.Gen(row, col);
	}

	public OffsetCoord PositionToOffsetCoord(float x, float y)
	{
		return position_to_coord(x, y);
	}

	#endregion
}
