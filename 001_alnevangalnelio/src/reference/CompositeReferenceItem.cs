/*
 * Represents one entry in a composite reference: it wraps a child Reference and adds its display
 * order, whether it is included, update and re-render flags, and edit and update permissions. Each
 * property setter raises PropertyChanged so bound views can refresh. Entries sort by DisplayOrder
 * through CompareTo. The copy constructor carries over identity, order, the wrapped reference and
 * the inclusion fields, and leaves size, update, render and permission flags at their defaults.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.reference
{
    public class CompositeReferenceItem : INotifyPropertyChanged, IComparable<CompositeReferenceItem>
    {
        private long? _sizeInBytes;
        private int _order;
        private Reference _reference;
        private bool _includeInComposite;
        private bool _executeUpdate;
        private bool _isChildReference;
        private long _referenceOriginalInstanceId;
        private bool _updateReference;
        private bool _rerender;
        private bool _canUpdate;
        private bool _canEdit;

        /// <summary>
        /// Key and ClientId are auto-properties, so changing them raises no PropertyChanged event.
        /// </summary>
        public EntityKey Key { get; set; }
        public string ClientId { get; set; }

        public long? SizeInBytes {
            get { return _sizeInBytes; }
            set {
                // The event is raised only on a real change; the lifted nullable comparison treats
                // null and null as equal, so setting null twice notifies once.
                if (_sizeInBytes != value) {
                    _sizeInBytes = value;
                    onNotifyPropertyChanged("SizeInBytes");
                }
            }
        }

        /// <summary>
        /// Unlike SizeInBytes and CanEdit, this setter and the ones below notify on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        public int DisplayOrder {
            get { return _order; }
            set {
                _order = value;
                onNotifyPropertyChanged("DisplayOrder");
            }
        }

        public Reference ItemReference {
            get { return _reference; }
            set {
                _reference = value;
                onNotifyPropertyChanged("ItemReference");
            }
        }

        public bool IncludeInComposite {
            get { return _includeInComposite; }
            set {
                _includeInComposite = value;
                onNotifyPropertyChanged("IncludeInComposite");
            }
        }

        public bool ExecuteUpdate {
            get { return _executeUpdate; }
            set {
                _executeUpdate = value;
                onNotifyPropertyChanged("ExecuteUpdate");
            }
        }
        
        public bool IsChildReference {
            get { return _isChildReference; }
            set {
                _isChildReference = value;
                onNotifyPropertyChanged("IsChildReference");
            }
        }

        public long ReferenceOriginalInstanceId {
            get { return _referenceOriginalInstanceId; }
            set {
                _referenceOriginalInstanceId = value; 
                onNotifyPropertyChanged("ReferenceOriginalInstanceId");
            }
        }

        public bool UpdateReference {
            get { return _updateReference; }
            set {
                _updateReference = value;
                onNotifyPropertyChanged("UpdateReference");
            }
        }

        public bool Rerender {
            get { return _rerender; }
            set {
                _rerender = value;
                onNotifyPropertyChanged("Rerender");
            }
        }

        public bool CanUpdate {
            get { return _canUpdate; }
            set {
                _canUpdate = value;
                onNotifyPropertyChanged("CanUpdate");
            }
        }

        public bool CanEdit {
            get { return _canEdit; }
            set {
                if (value != _canEdit) {
                    _canEdit = value;
                    onNotifyPropertyChanged("CanEdit");
                }
            }
        }

        /// <summary>
        /// Starts with a no-op handler, so raising the event needs no subscriber, and removing
        /// every real handler still leaves one in place.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (o, a) => { };

        public CompositeReferenceItem()
        {
        }

        /// <summary>
        /// ItemReference is assigned by reference, so the copy and the source share one Reference
        /// object. Each assignment here raises PropertyChanged, but only the no-op handler is
        /// attached at that point.
        /// </summary>
        public CompositeReferenceItem(CompositeReferenceItem item)
        {
            Key = item.Key;
            ClientId = item.ClientId;
            DisplayOrder = item.DisplayOrder;
            ItemReference = item.ItemReference;
            IncludeInComposite = item.IncludeInComposite;
            IsChildReference = item.IsChildReference;
            ReferenceOriginalInstanceId = item.ReferenceOriginalInstanceId;
        }

        #region IComparable<CompositeReferenceItem> Members

        /// <summary>
        /// Orders by DisplayOrder, so orders 2 and 5 give a negative result. A null argument
        /// returns 0 and counts as equal, not as smaller.
        /// </summary>
        public int CompareTo(CompositeReferenceItem item)
        {
            if (item != null) return DisplayOrder.CompareTo(item.DisplayOrder);
            return 0;
        }

        #endregion

        private void onNotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
