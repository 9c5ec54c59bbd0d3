// Stand-in for the ModSettings mod: a settings page held in memory. The page reads
// Mods/<mod assembly name>.json when it is added and writes it on confirm; a change on the page
// writes the value into the field, then calls OnChange; confirm calls OnConfirm.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ModSettings
{
    public abstract class JsonModSettings
    {
        private static readonly JsonSerializerOptions s_JsonOptions = new() { WriteIndented = true, Converters = { new JsonStringEnumConverter() } };
        private readonly Dictionary<string, bool> m_FieldVisible = new();

        /// <summary>Every page added, in order, as the settings menu lists them.</summary>
        public static List<JsonModSettings> Pages { get; } = new();

        public string PageName { get; private set; }

        public string JsonPath => Path.Combine(MelonLoader.MelonStartup.ModsDirectory, GetType().Assembly.GetName().Name + ".json");

        public void AddToModSettings(string name)
        {
            PageName = name;
            if (File.Exists(JsonPath))
            {
                using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(JsonPath));
                foreach (JsonProperty property in doc.RootElement.EnumerateObject())
                {
                    FieldInfo field = GetType().GetField(property.Name);
                    if (field == null)
                        continue;
                    field.SetValue(this, property.Value.Deserialize(field.FieldType, s_JsonOptions));
                    Console.WriteLine($"[ModSettings] {property.Name} = {field.GetValue(this)} (from {Path.GetFileName(JsonPath)})");
                }
            }
            Pages.Add(this);
            Console.WriteLine("[ModSettings] page added: " + name);
        }

        /// <summary>The player sets a row on the page.</summary>
        public void ChangeField(string fieldName, object newValue)
        {
            FieldInfo field = GetType().GetField(fieldName);
            object oldValue = field.GetValue(this);
            field.SetValue(this, newValue);
            OnChange(field, oldValue, newValue);
        }

        /// <summary>The player presses the page's confirm button.</summary>
        public void Confirm() => OnConfirm();

        public bool IsFieldVisible(string fieldName) => !m_FieldVisible.TryGetValue(fieldName, out bool visible) || visible;

        protected void SetFieldVisible(string fieldName, bool visible) => m_FieldVisible[fieldName] = visible;

        protected virtual void OnChange(FieldInfo field, object oldValue, object newValue) { }

        protected virtual void OnConfirm()
        {
            Dictionary<string, object> values = new();
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                values[field.Name] = field.GetValue(this);
            File.WriteAllText(JsonPath, JsonSerializer.Serialize(values, s_JsonOptions));
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SectionAttribute : Attribute
    {
        public string Title { get; }
        public SectionAttribute(string title) => Title = title;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class NameAttribute : Attribute
    {
        public string Name { get; }
        public NameAttribute(string name) => Name = name;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class DescriptionAttribute : Attribute
    {
        public string Description { get; }
        public DescriptionAttribute(string description) => Description = description;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SliderAttribute : Attribute
    {
        public float From { get; }
        public float To { get; }
        public string NumberFormat { get; set; }
        public SliderAttribute(float from, float to)
        {
            From = from;
            To = to;
        }
    }
}
