/*
 * Keeps property values in a concurrent dictionary keyed by property name and raises
 * PropertyChanged when a stored value changes. NotificationsOff suppresses the event. When
 * Synchronize needs invoking, the event is posted to its thread instead.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace AnalyzerInterface
{
    public class NotifyPropertyChangeImpl : INotifyPropertyChanged
    {
        private ConcurrentDictionary<string, object> _propMap = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// propName defaults to the calling member, so a property getter that calls
        /// GetValue&lt;int&gt;() reads its own entry; a missing entry gives default(T).
        /// </summary>
        public T GetValue<T>([CallerMemberName]string propName = "")
        {
            if (_propMap.ContainsKey(propName))
                return (T)_propMap[propName];
            return default(T);
        }

        public void SetValue(object value, [CallerMemberName]string propName = "")
        {
            // The first write of a name always raises, even of null; with NotificationsOff the
            // value is still stored.
            if (!_propMap.ContainsKey(propName) || !object.Equals(_propMap[propName],value))
            {
                _propMap[propName] = value;
                RaisePropertyChanged(propName);
            }
        }

        public ISynchronizeInvoke Synchronize
        {
            get;set;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public bool NotificationsOff
        {
            get;
            set;
        }

        public void RaisePropertyChanged([CallerMemberName]string propertyName = null)
        {
            if (NotificationsOff)
                return;

            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged == null)
                return;
            if (Synchronize != null && Synchronize.InvokeRequired)
                Synchronize.BeginInvoke((System.Action<PropertyChangedEventArgs>)((temp) => OnPropertyChanged(temp)), new[] { e });
            else
                PropertyChanged(this, e);
        }
    }
}
