// Stand-in for the vendor's grid and workbook library: the data grid, its field layouts and the
// record model that the export reads. It draws nothing; only the members the window calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Infragistics.Windows.Controls;

[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]

namespace Infragistics.Windows.Controls
{
    /// <summary>
    /// The area above the records where fields are dropped to group by them.
    /// </summary>
    public class GroupByArea : Control
    {
    }
}

namespace Infragistics.Windows.DataPresenter
{
    public enum CellClickAction { Default, SelectCell }

    public enum LabelClickAction { Default, SelectField }

    public enum ScrollingMode { Default, Immediate }

    public class FieldSettings
    {
        public bool AllowEdit { get; set; }
        public bool AllowResize { get; set; }
        public bool AllowGroupBy { get; set; }
        public double CellMaxWidth { get; set; }
        public double CellWidth { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public LabelClickAction LabelClickAction { get; set; }
    }

    public class FieldLayoutSettings
    {
        public bool AutoGenerateFields { get; set; }
    }

    public struct FieldPosition
    {
        public FieldPosition(int column)
            : this()
        {
            Column = column;
        }

        public int Column { get; private set; }
    }

    public class Field
    {
        private FieldPosition? _actualPosition;

        public Field()
        {
            Settings = new FieldSettings();
            Visibility = Visibility.Visible;
        }

        public string Name { get; set; }
        public object Label { get; set; }
        public FieldSettings Settings { get; private set; }
        public Visibility Visibility { get; set; }

        /// <summary>
        /// Null leaves it to the bound property's type: a collection other than a string expands.
        /// </summary>
        public bool? IsExpandable { get; set; }

        public bool IsExpandableResolved
        {
            get { return IsExpandable ?? (DataType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(DataType)); }
        }

        /// <summary>
        /// The field's place in its layout, unless a position was set.
        /// </summary>
        public FieldPosition ActualPosition
        {
            get { return _actualPosition ?? new FieldPosition(Owner.Fields.IndexOf(this)); }
            set { _actualPosition = value; }
        }

        internal FieldLayout Owner { get; set; }
        internal Type DataType { get; set; }
    }

    public class FieldLayout
    {
        public FieldLayout()
        {
            Fields = new List<Field>();
        }

        public List<Field> Fields { get; private set; }
    }

    public class Cell
    {
        internal Cell(Field field, object value)
        {
            Field = field;
            Value = value;
        }

        public Field Field { get; private set; }
        public object Value { get; private set; }
    }

    public abstract class Record
    {
        public int Index { get; internal set; }
        public FieldLayout FieldLayout { get; internal set; }
        public Record ParentRecord { get; internal set; }
        public DataRecord ParentDataRecord { get; internal set; }
        public bool IsExpanded { get; set; }
        public abstract bool HasChildren { get; }
    }

    public class RecordCollectionBase : ReadOnlyCollection<Record>
    {
        internal RecordCollectionBase(IList<Record> records)
            : base(records)
        {
        }
    }

    /// <summary>
    /// A record for one data item, with a cell for each field of its layout and a container for
    /// each expandable field.
    /// </summary>
    public class DataRecord : Record
    {
        public ReadOnlyCollection<Cell> Cells { get; internal set; }
        public ReadOnlyCollection<ExpandableFieldRecord> ChildRecords { get; internal set; }

        public override bool HasChildren
        {
            get { return ChildRecords.Count > 0; }
        }
    }

    /// <summary>
    /// Holds the records of the collection that one expandable field of a data record holds.
    /// </summary>
    public class ExpandableFieldRecord : Record
    {
        public RecordCollectionBase ChildRecords { get; internal set; }

        public override bool HasChildren
        {
            get { return ChildRecords.Count > 0; }
        }
    }

    /// <summary>
    /// A group of records that share a value. Nothing groups, so the grid never makes one.
    /// </summary>
    public class GroupByRecord : Record
    {
        public RecordCollectionBase ChildRecords { get; internal set; }
        public string Description { get; internal set; }

        public override bool HasChildren
        {
            get { return ChildRecords.Count > 0; }
        }
    }

    /// <summary>
    /// Builds its records from DataSource and FieldLayouts whenever DataSource is set.
    /// </summary>
    public class DataPresenterBase : Control
    {
        private IEnumerable _dataSource;

        public DataPresenterBase()
        {
            GroupByArea = new GroupByArea();
            FieldSettings = new FieldSettings();
            FieldLayoutSettings = new FieldLayoutSettings();
            FieldLayouts = new List<FieldLayout>();
        }

        public GroupByArea GroupByArea { get; private set; }
        public FieldSettings FieldSettings { get; private set; }
        public FieldLayoutSettings FieldLayoutSettings { get; private set; }
        public List<FieldLayout> FieldLayouts { get; private set; }
        public ScrollingMode ScrollingMode { get; set; }
        public RecordCollectionBase Records { get; private set; }

        public IEnumerable DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                Records = value == null ? null : CreateRecords(value, null);
            }
        }

        private RecordCollectionBase CreateRecords(IEnumerable items, ExpandableFieldRecord container)
        {
            List<Record> records = new List<Record>();
            foreach (object item in items)
            {
                DataRecord record = new DataRecord { Index = records.Count, ParentRecord = container, ParentDataRecord = container == null ? null : container.ParentDataRecord, FieldLayout = GetFieldLayout(item.GetType()) };
                record.Cells = record.FieldLayout.Fields.Select(field => new Cell(field, item.GetType().GetProperty(field.Name).GetValue(item, null))).ToList().AsReadOnly();

                List<ExpandableFieldRecord> childRecords = new List<ExpandableFieldRecord>();
                foreach (Cell cell in record.Cells.Where(cell => cell.Field.IsExpandableResolved))
                {
                    ExpandableFieldRecord childRecord = new ExpandableFieldRecord { Index = childRecords.Count, ParentRecord = record, ParentDataRecord = record };
                    childRecord.ChildRecords = CreateRecords((IEnumerable)cell.Value ?? new object[0], childRecord);
                    childRecords.Add(childRecord);
                }
                record.ChildRecords = childRecords.AsReadOnly();
                records.Add(record);
            }
            return new RecordCollectionBase(records);
        }

        /// <summary>
        /// The first layout whose field names all name public properties of the type, with the
        /// type's other properties added as fields when AutoGenerateFields is set.
        /// </summary>
        private FieldLayout GetFieldLayout(Type type)
        {
            PropertyInfo[] properties = type.GetProperties();
            FieldLayout layout = FieldLayouts.FirstOrDefault(candidate => candidate.Fields.All(field => properties.Any(property => property.Name == field.Name)));
            if (layout == null)
            {
                layout = new FieldLayout();
                FieldLayouts.Add(layout);
            }
            foreach (PropertyInfo property in properties)
            {
                Field field = layout.Fields.FirstOrDefault(candidate => candidate.Name == property.Name);
                if (field == null && FieldLayoutSettings.AutoGenerateFields)
                {
                    field = new Field { Name = property.Name, Label = property.Name };
                    layout.Fields.Add(field);
                }
                if (field != null)
                {
                    field.Owner = layout;
                    field.DataType = property.PropertyType;
                }
            }
            return layout;
        }
    }

    public class XamDataGrid : DataPresenterBase
    {
    }
}
