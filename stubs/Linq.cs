// Stand-in for SharePoint's LINQ to SharePoint, not its API: a context that materializes the farm
// file's list items into entity classes by their attributes, and the association types that keep
// both sides of a lookup in step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Linq
{
    public enum EntityState
    {
        Unchanged,
        ToBeInserted,
        ToBeUpdated,
        ToBeDeleted
    }

    public interface ITrackEntityState
    {
        EntityState EntityState { get; set; }
    }

    public interface ITrackOriginalValues
    {
        IDictionary<string, object> OriginalValues { get; }
    }

    public enum AssociationType
    {
        Single,
        Multi,
        Backward
    }

    public enum AssociationChangedState
    {
        Added,
        Removed
    }

    public class AssociationChangedEventArgs<T> : EventArgs
    {
        public AssociationChangedEventArgs(T item, AssociationChangedState state)
        {
            Item = item;
            State = state;
        }

        public T Item { get; }

        public AssociationChangedState State { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ListAttribute : Attribute
    {
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentTypeAttribute : Attribute
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string List { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class DerivedEntityClassAttribute : Attribute
    {
        public Type Type { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ColumnAttribute : Attribute
    {
        public string Name { get; set; }
        public string Storage { get; set; }
        public bool ReadOnly { get; set; }
        public bool Required { get; set; }
        public string FieldType { get; set; }
        public bool IsLookupValue { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RemovedColumnAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AssociationAttribute : Attribute
    {
        public string Name { get; set; }
        public string Storage { get; set; }
        public bool ReadOnly { get; set; }
        public AssociationType MultivalueType { get; set; }
        public string List { get; set; }
    }

    /// <summary>Filled by the context while it loads, without raising change or sync events.</summary>
    internal interface IAssociation
    {
        void Attach(object entity);
    }

    public class EntityList<T> : IEnumerable<T>
    {
        private readonly List<T> items;

        internal EntityList(IEnumerable<T> items)
        {
            this.items = items.ToList();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class EntitySet<T> : IEnumerable<T>, IAssociation where T : class
    {
        private readonly List<T> items = new List<T>();

        public event EventHandler<AssociationChangedEventArgs<T>> OnSync;
        public event EventHandler OnChanging;
        public event EventHandler OnChanged;

        public void Add(T entity)
        {
            if (items.Contains(entity))
                return;
            OnChanging?.Invoke(this, EventArgs.Empty);
            items.Add(entity);
            OnSync?.Invoke(this, new AssociationChangedEventArgs<T>(entity, AssociationChangedState.Added));
            OnChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Remove(T entity)
        {
            if (!items.Contains(entity))
                return;
            OnChanging?.Invoke(this, EventArgs.Empty);
            items.Remove(entity);
            OnSync?.Invoke(this, new AssociationChangedEventArgs<T>(entity, AssociationChangedState.Removed));
            OnChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Makes the set hold exactly the given entities, through Remove and Add.</summary>
        public void Assign(IEnumerable<T> entities)
        {
            var wanted = entities.ToList();
            foreach (var entity in items.Except(wanted).ToList())
                Remove(entity);
            foreach (var entity in wanted)
                Add(entity);
        }

        public EntitySet<T> Clone()
        {
            var clone = new EntitySet<T>();
            clone.items.AddRange(items);
            return clone;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void IAssociation.Attach(object entity)
        {
            if (!items.Contains((T)entity))
                items.Add((T)entity);
        }
    }

    public class EntityRef<T> : IAssociation where T : class
    {
        private T entity;

        public event EventHandler<AssociationChangedEventArgs<T>> OnSync;
        public event EventHandler OnChanging;
        public event EventHandler OnChanged;

        public T GetEntity()
        {
            return entity;
        }

        /// <summary>Points at the new entity, then syncs the old one as removed and the new one as added.</summary>
        public void SetEntity(T value)
        {
            if (ReferenceEquals(entity, value))
                return;
            OnChanging?.Invoke(this, EventArgs.Empty);
            var old = entity;
            entity = value;
            if (old != null)
                OnSync?.Invoke(this, new AssociationChangedEventArgs<T>(old, AssociationChangedState.Removed));
            if (value != null)
                OnSync?.Invoke(this, new AssociationChangedEventArgs<T>(value, AssociationChangedState.Added));
            OnChanged?.Invoke(this, EventArgs.Empty);
        }

        public EntityRef<T> Clone()
        {
            return new EntityRef<T> { entity = entity };
        }

        void IAssociation.Attach(object value)
        {
            entity = (T)value;
        }
    }

    public class DataContext
    {
        private readonly XElement site;
        private readonly Dictionary<string, Dictionary<int, object>> lists = new Dictionary<string, Dictionary<int, object>>();

        public DataContext(string requestUrl)
        {
            site = Farm.Site(Farm.Load(), requestUrl);
        }

        public EntityList<T> GetList<T>(string listName)
        {
            return new EntityList<T>(Load(listName, typeof(T)).Values.Cast<T>());
        }

        /// <summary>
        /// Materializes each item of the list once per context, by column names into storage fields,
        /// then resolves its lookups so that both sides of each association are filled.
        /// </summary>
        private Dictionary<int, object> Load(string title, Type type)
        {
            if (lists.TryGetValue(title, out var entities))
                return entities;
            var items = Farm.Child(site, "List", "Title", title).Elements("Item").ToList();
            var properties = type.GetProperties();
            entities = lists[title] = new Dictionary<int, object>();
            foreach (var item in items)
            {
                var entity = Activator.CreateInstance(type);
                foreach (var property in properties)
                {
                    var column = Attribute.GetCustomAttribute(property, typeof(ColumnAttribute)) as ColumnAttribute;
                    var value = column == null ? null : item.Attribute(column.Name);
                    if (value != null && !Attribute.IsDefined(property, typeof(RemovedColumnAttribute)))
                    {
                        var field = Storage(type, column.Storage);
                        field.SetValue(entity, Convert.ChangeType(value.Value, Nullable.GetUnderlyingType(field.FieldType) ?? field.FieldType, CultureInfo.InvariantCulture));
                    }
                }
                entities.Add((int)item.Attribute("ID"), entity);
            }
            foreach (var property in properties)
            {
                var association = Attribute.GetCustomAttribute(property, typeof(AssociationAttribute)) as AssociationAttribute;
                if (association == null)
                    continue;
                if (association.MultivalueType == AssociationType.Backward)
                {
                    Load(association.List, property.PropertyType.GetGenericArguments()[0]);
                    continue;
                }
                var targets = Load(association.List, property.PropertyType);
                var backward = property.PropertyType.GetProperties()
                    .Select(p => Attribute.GetCustomAttribute(p, typeof(AssociationAttribute)) as AssociationAttribute)
                    .FirstOrDefault(a => a != null && a.MultivalueType == AssociationType.Backward && a.List == title && a.Name == association.Name);
                foreach (var item in items)
                {
                    if (!int.TryParse((string)item.Attribute(association.Name), out var id) || !targets.TryGetValue(id, out var target))
                        continue;
                    var entity = entities[(int)item.Attribute("ID")];
                    ((IAssociation)Storage(type, association.Storage).GetValue(entity)).Attach(target);
                    if (backward != null)
                        ((IAssociation)Storage(target.GetType(), backward.Storage).GetValue(target)).Attach(entity);
                }
            }
            return entities;
        }

        private static FieldInfo Storage(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (field != null)
                    return field;
            }
            throw new MissingFieldException(name);
        }
    }
}
