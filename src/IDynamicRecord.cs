using System.Collections.Generic;

namespace AnalyzerInterface
{
    /// <summary>
    /// Record whose fields are added and removed at runtime and then read by name as INamedField.
    /// </summary>
    public interface IDynamicRecord
    {
        INamedField this[string fieldName] { get; }
        void RemoveField(string FieldName);
        bool HasField(string name);
        void AddField<T>(ISynchronized<T> field);
        List<string> GetFields();
    }
}
