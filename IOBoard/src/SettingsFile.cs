using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using Newtonsoft.Json;

namespace IOBoard
{
	/// <summary>
	/// The settings a feature reads and writes (readSettingsJSON / saveSettingsJSON), kept in a
	/// JavaScriptObject tree: the feature defaults in featureDefaults.dat and each feature's entry
	/// of a settings file. Sections are nested JavaScriptObjects, arrays are JavaScriptArrays.
	/// Reading or writing walks a cursor: BeginReadSection/WriteBeginSection enter a section,
	/// the unnamed forms enter the next item of the array the cursor is in, and the End calls
	/// step back out. A value that is not present throws KeyNotFoundException.
	/// </summary>
	public class SettingsFile : PlugIn.ISettingsFile
	{
		/// <summary>
		/// An array level of the cursor: the array and the index of the next item.
		/// </summary>
		private class ArrayCursor
		{
			public JavaScriptArray Items;
			public int Next;

			public ArrayCursor(JavaScriptArray items)
			{
				Items = items;
				Next = 0;
			}
		}

		// Each level is a JavaScriptObject (section) or an ArrayCursor; the root is never left.
		private Stack<object> levels = new Stack<object>();

		public SettingsFile(JavaScriptObject settings)
		{
			levels.Push(settings);
		}

		/// <summary>
		/// The section values are read from and written to; an array level holds no named values.
		/// </summary>
		private JavaScriptObject Section
		{
			get
			{
				object top = levels.Peek();
				if (top is ArrayCursor)
					return new JavaScriptObject();
				return (JavaScriptObject)top;
			}
		}

		private object Value(string propertyName)
		{
			// The indexer throws KeyNotFoundException for a value that is not stored.
			return Section[propertyName];
		}

		//-----------------------------
		// values
		//-----------------------------

		public string ReadString(string propertyName)
		{
			object value = Value(propertyName);
			return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public bool ReadBool(string propertyName)
		{
			return Convert.ToBoolean(Value(propertyName), CultureInfo.InvariantCulture);
		}

		public int ReadInt(string propertyName)
		{
			return Convert.ToInt32(Value(propertyName), CultureInfo.InvariantCulture);
		}

		public double ReadDouble(string propertyName)
		{
			return Convert.ToDouble(Value(propertyName), CultureInfo.InvariantCulture);
		}

		public float ReadFloat(string propertyName)
		{
			return Convert.ToSingle(Value(propertyName), CultureInfo.InvariantCulture);
		}

		public decimal ReadDecimal(string propertyName)
		{
			return Convert.ToDecimal(Value(propertyName), CultureInfo.InvariantCulture);
		}

		public object ReadObject(string propertyName)
		{
			return Value(propertyName);
		}

		public string[] ReadStringArray(string propertyName)
		{
			JavaScriptArray items = (JavaScriptArray)Value(propertyName);
			string[] values = new string[items.Count];
			for (int i = 0; i < items.Count; i++)
			{
				values[i] = items[i] == null ? null : Convert.ToString(items[i], CultureInfo.InvariantCulture);
			}
			return values;
		}

		public bool[] ReadBoolArray(string propertyName)
		{
			JavaScriptArray items = (JavaScriptArray)Value(propertyName);
			bool[] values = new bool[items.Count];
			for (int i = 0; i < items.Count; i++)
			{
				values[i] = Convert.ToBoolean(items[i], CultureInfo.InvariantCulture);
			}
			return values;
		}

		//-----------------------------
		// controls
		//-----------------------------

		public void ReadTextControl(string propertyName, Control ctrl)
		{
			ctrl.Text = ReadString(propertyName);
		}

		public void ReadEnabledControl(string propertyName, Control ctrl)
		{
			ctrl.Enabled = ReadBool(propertyName);
		}

		public void ReadCheckBox(string propertyName, CheckBox ctrl)
		{
			ctrl.Checked = ReadBool(propertyName);
		}

		//-----------------------------
		// reading sections and arrays
		//-----------------------------

		public bool BeginReadSection(string name)
		{
			object value;
			if (!Section.TryGetValue(name, out value) || !(value is JavaScriptObject))
				return false;
			levels.Push(value);
			return true;
		}

		public bool BeginReadSection()
		{
			ArrayCursor cursor = levels.Peek() as ArrayCursor;
			if (cursor == null || cursor.Next >= cursor.Items.Count)
				return false;
			object item = cursor.Items[cursor.Next++];
			if (!(item is JavaScriptObject))
				return false;
			levels.Push(item);
			return true;
		}

		public void EndReadSection()
		{
			if (levels.Count > 1 && levels.Peek() is JavaScriptObject)
				levels.Pop();
		}

		public bool BeginReadArray(string name)
		{
			object value;
			if (!Section.TryGetValue(name, out value) || !(value is JavaScriptArray))
				return false;
			levels.Push(new ArrayCursor((JavaScriptArray)value));
			return true;
		}

		public void EndReadArray()
		{
			if (levels.Peek() is ArrayCursor)
				levels.Pop();
		}

		public bool HasMoreArrayItems()
		{
			ArrayCursor cursor = levels.Peek() as ArrayCursor;
			return cursor != null && cursor.Next < cursor.Items.Count;
		}

		//-----------------------------
		// writing
		//-----------------------------

		public void WriteBeginSection(string name)
		{
			JavaScriptObject section = new JavaScriptObject();
			Section[name] = section;
			levels.Push(section);
		}

		public void WriteBeginSection()
		{
			JavaScriptObject section = new JavaScriptObject();
			((ArrayCursor)levels.Peek()).Items.Add(section);
			levels.Push(section);
		}

		public void WriteEndSection()
		{
			EndReadSection();
		}

		public void WriteBeginArray(string name)
		{
			JavaScriptArray items = new JavaScriptArray();
			Section[name] = items;
			levels.Push(new ArrayCursor(items));
		}

		public void WriteEndArray()
		{
			EndReadArray();
		}

		public void WriteValue(string propertyName, object value)
		{
			Section[propertyName] = value;
		}

		public void WriteValue(object value)
		{
			((ArrayCursor)levels.Peek()).Items.Add(value);
		}

		public void WriteStringArray(string propertyName, string[] values)
		{
			JavaScriptArray items = new JavaScriptArray();
			items.AddRange(values);
			Section[propertyName] = items;
		}

		public void WriteBoolArray(string propertyName, bool[] values)
		{
			JavaScriptArray items = new JavaScriptArray();
			foreach (bool value in values)
			{
				items.Add(value);
			}
			Section[propertyName] = items;
		}
	}
}
