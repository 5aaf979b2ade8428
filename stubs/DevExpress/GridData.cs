// Stands in for the DevExpress WinForms controls: the row list a grid view shows, with its order and filter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// The rows of a data source in the order and with the filter of a view. The grid binds to
    /// this list, so a row handle is an index into it.
    /// </summary>
    internal sealed class GridRowList : IBindingList, ITypedList
    {
        private readonly List<int> order = new List<int>();
        private IList source;
        private IBindingList notifying;
        private PropertyDescriptorCollection properties = PropertyDescriptorCollection.Empty;

        public event ListChangedEventHandler ListChanged;

        internal event EventHandler SourceChanged;

        internal IList Source
        {
            get { return source; }
        }

        internal PropertyDescriptorCollection Properties
        {
            get { return properties; }
        }

        /// <summary>
        /// Takes a data source as the binding system reads it (lists, list sources, binding sources).
        /// </summary>
        internal void SetDataSource(object dataSource, string dataMember)
        {
            if (notifying != null)
            {
                notifying.ListChanged -= OnSourceListChanged;
                notifying = null;
            }
            source = null;
            order.Clear();
            properties = PropertyDescriptorCollection.Empty;
            if (dataSource != null)
            {
                source = DataSourceReader.GetList(dataSource, dataMember);
                properties = DataSourceReader.GetItemProperties(source);
                notifying = source as IBindingList;
                if (notifying != null)
                {
                    notifying.ListChanged += OnSourceListChanged;
                }
            }
        }

        /// <summary>
        /// Rebuilds the order: the rows that pass the filter, sorted by the comparison.
        /// </summary>
        internal void Rebuild(Predicate<int> filter, Comparison<int> comparison)
        {
            order.Clear();
            if (source != null)
            {
                for (int i = 0; i < source.Count; i++)
                {
                    if (filter == null || filter(i))
                    {
                        order.Add(i);
                    }
                }
                if (comparison != null)
                {
                    // A stable sort keeps equal rows in source order.
                    List<KeyValuePair<int, int>> keyed = new List<KeyValuePair<int, int>>();
                    for (int i = 0; i < order.Count; i++)
                    {
                        keyed.Add(new KeyValuePair<int, int>(i, order[i]));
                    }
                    keyed.Sort((a, b) =>
                    {
                        int result = comparison(a.Value, b.Value);
                        return result != 0 ? result : a.Key.CompareTo(b.Key);
                    });
                    order.Clear();
                    foreach (KeyValuePair<int, int> pair in keyed)
                    {
                        order.Add(pair.Value);
                    }
                }
            }
            RaiseListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        internal int SourceIndex(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < order.Count ? order[rowHandle] : -1;
        }

        internal int RowHandleOf(int sourceIndex)
        {
            return order.IndexOf(sourceIndex);
        }

        internal object SourceItem(int sourceIndex)
        {
            return source != null && sourceIndex >= 0 && sourceIndex < source.Count ? source[sourceIndex] : null;
        }

        internal void RaiseItemChanged(int rowHandle)
        {
            if (rowHandle >= 0 && rowHandle < order.Count)
            {
                RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, rowHandle));
            }
        }

        private void OnSourceListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                int handle = order.IndexOf(e.NewIndex);
                if (handle >= 0)
                {
                    RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, handle));
                }
                return;
            }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged
                || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted)
            {
                return;
            }
            EventHandler handler = SourceChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void RaiseListChanged(ListChangedEventArgs e)
        {
            ListChangedEventHandler handler = ListChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public object this[int index]
        {
            get { return order[index] < source.Count ? source[order[index]] : null; }
            set { throw new NotSupportedException(); }
        }

        public int Count
        {
            get { return order.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool IsFixedSize
        {
            get { return true; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public bool AllowNew
        {
            get { return false; }
        }

        public bool AllowEdit
        {
            get { return true; }
        }

        public bool AllowRemove
        {
            get { return false; }
        }

        public bool SupportsChangeNotification
        {
            get { return true; }
        }

        public bool SupportsSearching
        {
            get { return false; }
        }

        public bool SupportsSorting
        {
            get { return false; }
        }

        public bool IsSorted
        {
            get { return false; }
        }

        public PropertyDescriptor SortProperty
        {
            get { return null; }
        }

        public ListSortDirection SortDirection
        {
            get { return ListSortDirection.Ascending; }
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < order.Count; i++)
            {
                yield return source[order[i]];
            }
        }

        public bool Contains(object value)
        {
            return IndexOf(value) >= 0;
        }

        public int IndexOf(object value)
        {
            for (int i = 0; i < order.Count; i++)
            {
                if (Equals(source[order[i]], value))
                {
                    return i;
                }
            }
            return -1;
        }

        public void CopyTo(Array array, int index)
        {
            for (int i = 0; i < order.Count; i++)
            {
                array.SetValue(source[order[i]], index + i);
            }
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return properties;
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return string.Empty;
        }

        public int Add(object value)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public void Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        public void Remove(object value)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        public object AddNew()
        {
            throw new NotSupportedException();
        }

        public void AddIndex(PropertyDescriptor property)
        {
        }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            throw new NotSupportedException();
        }

        public int Find(PropertyDescriptor property, object key)
        {
            return -1;
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
        }

        public void RemoveSort()
        {
        }
    }

    /// <summary>
    /// Reads a data source as the binding system does: lists, list sources (tables), data set
    /// members and binding sources.
    /// </summary>
    internal static class DataSourceReader
    {
        internal static IList GetList(object dataSource, string dataMember)
        {
            if (dataSource == null)
            {
                return null;
            }
            DataSet dataSet = dataSource as DataSet;
            if (dataSet != null && !string.IsNullOrEmpty(dataMember) && dataSet.Tables.Contains(dataMember))
            {
                return dataSet.Tables[dataMember].DefaultView;
            }
            IListSource listSource = dataSource as IListSource;
            if (listSource != null && !(dataSource is IList))
            {
                return listSource.GetList();
            }
            IList list = dataSource as IList;
            if (list != null)
            {
                return list;
            }
            IEnumerable enumerable = dataSource as IEnumerable;
            if (enumerable != null && !(dataSource is string))
            {
                ArrayList copy = new ArrayList();
                foreach (object item in enumerable)
                {
                    copy.Add(item);
                }
                return copy;
            }
            return new ArrayList { dataSource };
        }

        /// <summary>
        /// The fields of the rows: from a typed list, the list's item type, or the first row.
        /// </summary>
        internal static PropertyDescriptorCollection GetItemProperties(IList list)
        {
            if (list == null)
            {
                return PropertyDescriptorCollection.Empty;
            }
            ITypedList typed = list as ITypedList;
            if (typed != null)
            {
                return typed.GetItemProperties(null);
            }
            Type itemType = ItemType(list);
            if (itemType != null && itemType != typeof(object))
            {
                return TypeDescriptor.GetProperties(itemType);
            }
            if (list.Count > 0 && list[0] != null)
            {
                return TypeDescriptor.GetProperties(list[0]);
            }
            return PropertyDescriptorCollection.Empty;
        }

        private static Type ItemType(IList list)
        {
            Type type = list.GetType();
            if (type.IsArray)
            {
                return type.GetElementType();
            }
            foreach (System.Reflection.PropertyInfo property in type.GetProperties())
            {
                System.Reflection.ParameterInfo[] parameters = property.GetIndexParameters();
                if (property.Name == "Item" && parameters.Length == 1 && parameters[0].ParameterType == typeof(int)
                    && property.PropertyType != typeof(object))
                {
                    return property.PropertyType;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// A filter condition written as text, such as "[Action] != 'Deleted'" or
    /// "[Name] LIKE '%abc%'", joined with AND / OR.
    /// </summary>
    internal sealed class FilterCriteria
    {
        private static readonly Regex token = new Regex(
            @"\s*(?:(?<field>\[[^\]]+\])|(?<string>'(?:[^']|'')*')|(?<number>-?\d+(?:\.\d+)?)|(?<op><>|!=|>=|<=|=|<|>)|(?<word>[A-Za-z_]+)|(?<paren>[()]))",
            RegexOptions.Compiled);

        private readonly List<string> tokens = new List<string>();
        private int position;

        private FilterCriteria(string text)
        {
            int index = 0;
            while (index < text.Length)
            {
                Match match = token.Match(text, index);
                if (!match.Success || match.Index != index)
                {
                    if (char.IsWhiteSpace(text[index]))
                    {
                        index++;
                        continue;
                    }
                    throw new FormatException("Cannot read the filter: " + text);
                }
                tokens.Add(match.Value.Trim());
                index = match.Index + match.Length;
            }
        }

        /// <summary>
        /// Builds a test for rows from the filter text; an empty text lets every row through.
        /// </summary>
        internal static Func<Func<string, object>, bool> Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            // The filter parser reads only field comparisons, LIKE, NOT LIKE, IS [NOT] NULL, NOT,
            // AND, OR and parentheses, and throws FormatException on anything else; the DevExpress
            // criteria language also has IN, BETWEEN and function calls such as Contains.
            FilterCriteria criteria = new FilterCriteria(text);
            Func<Func<string, object>, bool> test = criteria.ParseOr();
            if (criteria.position != criteria.tokens.Count)
            {
                throw new FormatException("Cannot read the filter: " + text);
            }
            return test;
        }

        private string Peek
        {
            get { return position < tokens.Count ? tokens[position] : null; }
        }

        private Func<Func<string, object>, bool> ParseOr()
        {
            Func<Func<string, object>, bool> left = ParseAnd();
            while (string.Equals(Peek, "or", StringComparison.OrdinalIgnoreCase))
            {
                position++;
                Func<Func<string, object>, bool> l = left;
                Func<Func<string, object>, bool> r = ParseAnd();
                left = row => l(row) || r(row);
            }
            return left;
        }

        private Func<Func<string, object>, bool> ParseAnd()
        {
            Func<Func<string, object>, bool> left = ParseUnary();
            while (string.Equals(Peek, "and", StringComparison.OrdinalIgnoreCase))
            {
                position++;
                Func<Func<string, object>, bool> l = left;
                Func<Func<string, object>, bool> r = ParseUnary();
                left = row => l(row) && r(row);
            }
            return left;
        }

        private Func<Func<string, object>, bool> ParseUnary()
        {
            if (string.Equals(Peek, "not", StringComparison.OrdinalIgnoreCase))
            {
                position++;
                Func<Func<string, object>, bool> inner = ParseUnary();
                return row => !inner(row);
            }
            if (Peek == "(")
            {
                position++;
                Func<Func<string, object>, bool> inner = ParseOr();
                Expect(")");
                return inner;
            }
            return ParseComparison();
        }

        private void Expect(string value)
        {
            if (!string.Equals(Peek, value, StringComparison.OrdinalIgnoreCase))
            {
                throw new FormatException("Expected " + value + " in the filter.");
            }
            position++;
        }

        private Func<Func<string, object>, bool> ParseComparison()
        {
            string field = Peek;
            if (field == null || !field.StartsWith("[", StringComparison.Ordinal))
            {
                throw new FormatException("Expected a field name in the filter.");
            }
            position++;
            string name = field.Substring(1, field.Length - 2);
            string op = Peek;
            position++;
            if (string.Equals(op, "is", StringComparison.OrdinalIgnoreCase))
            {
                bool negate = false;
                if (string.Equals(Peek, "not", StringComparison.OrdinalIgnoreCase))
                {
                    negate = true;
                    position++;
                }
                Expect("null");
                return row =>
                {
                    object value = row(name);
                    bool isNull = value == null || value == DBNull.Value;
                    return negate ? !isNull : isNull;
                };
            }
            bool notLike = false;
            if (string.Equals(op, "not", StringComparison.OrdinalIgnoreCase))
            {
                notLike = true;
                Expect("like");
                op = "like";
            }
            string literal = Peek;
            position++;
            object operand = ParseLiteral(literal);
            if (string.Equals(op, "like", StringComparison.OrdinalIgnoreCase))
            {
                Regex like = new Regex("^" + Regex.Escape(Convert.ToString(operand, CultureInfo.InvariantCulture))
                    .Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return row =>
                {
                    bool match = like.IsMatch(Convert.ToString(row(name), CultureInfo.CurrentCulture) ?? string.Empty);
                    return notLike ? !match : match;
                };
            }
            return row =>
            {
                int result = CompareValues(row(name), operand);
                switch (op)
                {
                    case "=":
                        return result == 0;
                    case "!=":
                    case "<>":
                        return result != 0;
                    case "<":
                        return result < 0;
                    case "<=":
                        return result <= 0;
                    case ">":
                        return result > 0;
                    case ">=":
                        return result >= 0;
                    default:
                        throw new FormatException("Unknown operator in the filter: " + op);
                }
            };
        }

        private static object ParseLiteral(string literal)
        {
            if (literal == null)
            {
                throw new FormatException("Expected a value in the filter.");
            }
            if (literal.StartsWith("'", StringComparison.Ordinal))
            {
                return literal.Substring(1, literal.Length - 2).Replace("''", "'");
            }
            if (string.Equals(literal, "true", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            if (string.Equals(literal, "false", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            if (string.Equals(literal, "null", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return decimal.Parse(literal, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Compares a row value with a filter value; enums and other values are compared by their text
        /// when the filter value is text.
        /// </summary>
        internal static int CompareValues(object value, object operand)
        {
            if (value == DBNull.Value)
            {
                value = null;
            }
            if (value == null || operand == null)
            {
                return value == null ? (operand == null ? 0 : -1) : 1;
            }
            string text = operand as string;
            if (text != null)
            {
                return string.Compare(Convert.ToString(value, CultureInfo.InvariantCulture), text, StringComparison.OrdinalIgnoreCase);
            }
            if (operand is decimal)
            {
                try
                {
                    return Convert.ToDecimal(value, CultureInfo.InvariantCulture).CompareTo(operand);
                }
                catch (FormatException)
                {
                    return string.Compare(Convert.ToString(value, CultureInfo.InvariantCulture),
                        Convert.ToString(operand, CultureInfo.InvariantCulture), StringComparison.Ordinal);
                }
            }
            if (operand is bool && value is bool)
            {
                return ((bool)value).CompareTo(operand);
            }
            return string.Compare(Convert.ToString(value, CultureInfo.InvariantCulture),
                Convert.ToString(operand, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// The filter of a view: a text condition that applies to all columns.
    /// </summary>
    public class ViewFilter
    {
        private readonly ColumnView view;
        private string nonColumnFilter = string.Empty;

        internal ViewFilter(ColumnView view)
        {
            this.view = view;
        }

        public string NonColumnFilter
        {
            get { return nonColumnFilter; }
            set
            {
                nonColumnFilter = value ?? string.Empty;
                // A filter that is set is in force, as the view's own filter is once it changes.
                view.ActiveFilterEnabled = true;
            }
        }

        public bool IsEmpty
        {
            get { return string.IsNullOrWhiteSpace(nonColumnFilter); }
        }

        public void Clear()
        {
            nonColumnFilter = string.Empty;
            view.OnFilterChanged();
        }

        public override string ToString()
        {
            return nonColumnFilter;
        }
    }
}
