// Stand-in for the CSLA framework (see Core.cs): validation rules and broken rules.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Text;

namespace Csla.Validation
{
    public delegate bool RuleHandler(object target, RuleArgs e);

    public delegate bool RuleHandler<T, R>(T target, R e) where R : RuleArgs;

    [Serializable]
    public class ValidationException : Exception
    {
        public ValidationException(string message)
            : base(message)
        {
        }

        protected ValidationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>The property a rule checks; the rule sets Description when it fails.</summary>
    [Serializable]
    public class RuleArgs
    {
        private readonly string _propertyName;
        private string _propertyFriendlyName;

        public RuleArgs(string propertyName)
        {
            _propertyName = propertyName;
        }

        public RuleArgs(string propertyName, string friendlyName)
            : this(propertyName)
        {
            _propertyFriendlyName = friendlyName;
        }

        public string PropertyName
        {
            get { return _propertyName; }
        }

        /// <summary>The name shown to users; the property name when none was given.</summary>
        public string PropertyFriendlyName
        {
            get { return string.IsNullOrEmpty(_propertyFriendlyName) ? _propertyName : _propertyFriendlyName; }
            set { _propertyFriendlyName = value; }
        }

        public string Description { get; set; }

        /// <summary>The rule's arguments as name/value pairs, part of the rule name.</summary>
        internal virtual IEnumerable<KeyValuePair<string, object>> Arguments
        {
            get { return new KeyValuePair<string, object>[0]; }
        }
    }

    /// <summary>A rule name, "rule://method/property?name=value&amp;…", taken apart.</summary>
    public class RuleDescription
    {
        private readonly Dictionary<string, string> _arguments = new Dictionary<string, string>();

        private RuleDescription()
        {
        }

        public Dictionary<string, string> Arguments
        {
            get { return _arguments; }
        }

        /// <summary>
        /// This stub reads only the query part into Arguments. CSLA's RuleDescription also takes
        /// the scheme, method name and property name out of the rule name and exposes them.
        /// </summary>
        public static RuleDescription Parse(string s)
        {
            RuleDescription description = new RuleDescription();
            int query = s.IndexOf('?');
            if (query >= 0)
            {
                foreach (string pair in s.Substring(query + 1).Split('&'))
                {
                    int equals = pair.IndexOf('=');
                    if (equals > 0)
                        description._arguments[Uri.UnescapeDataString(pair.Substring(0, equals))] = Uri.UnescapeDataString(pair.Substring(equals + 1));
                }
            }
            return description;
        }

        internal static string Name(string method, RuleArgs args)
        {
            StringBuilder name = new StringBuilder("rule://" + Uri.EscapeDataString(method) + "/" + Uri.EscapeDataString(args.PropertyName ?? string.Empty));
            char separator = '?';
            foreach (KeyValuePair<string, object> argument in args.Arguments)
            {
                name.Append(separator).Append(Uri.EscapeDataString(argument.Key)).Append('=').Append(Uri.EscapeDataString(Convert.ToString(argument.Value)));
                separator = '&';
            }
            return name.ToString();
        }
    }

    [Serializable]
    public class BrokenRule
    {
        internal BrokenRule(string ruleName, string property, string description)
        {
            RuleName = ruleName;
            Property = property;
            Description = description;
        }

        public string RuleName { get; private set; }
        public string Property { get; private set; }
        public string Description { get; private set; }
    }

    [Serializable]
    public class BrokenRulesCollection : ReadOnlyCollection<BrokenRule>
    {
        internal BrokenRulesCollection()
            : base(new List<BrokenRule>())
        {
        }

        internal void Set(string ruleName, string property, string description)
        {
            Remove(ruleName);
            Items.Add(new BrokenRule(ruleName, property, description));
        }

        internal void Remove(string ruleName)
        {
            for (int i = Items.Count - 1; i >= 0; i--)
                if (Items[i].RuleName == ruleName)
                    Items.RemoveAt(i);
        }

        /// <summary>The descriptions, one per line.</summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            foreach (BrokenRule rule in this)
            {
                if (text.Length > 0)
                    text.Append(Environment.NewLine);
                text.Append(rule.Description);
            }
            return text.ToString();
        }
    }

    /// <summary>The rules of one object and the ones it currently breaks.</summary>
    [Serializable]
    public class ValidationRules
    {
        private readonly object _target;
        private readonly BrokenRulesCollection _brokenRules = new BrokenRulesCollection();
        [NonSerialized]
        private List<RuleMethod> _rules = new List<RuleMethod>();

        private class RuleMethod
        {
            internal RuleHandler Handler;
            internal RuleArgs Args;
            internal int Priority;
            internal string Name;
        }

        internal ValidationRules(object target)
        {
            _target = target;
        }

        internal BrokenRulesCollection BrokenRules
        {
            get { return _brokenRules; }
        }

        internal bool IsValid
        {
            // In this stub, any broken rule makes the object invalid, since rules here have no
            // severity. In CSLA, a broken rule of warning or information severity leaves IsValid
            // true.
            get { return _brokenRules.Count == 0; }
        }

        internal void ClearRuleMethods()
        {
            _rules = new List<RuleMethod>();
        }

        private void Add(RuleHandler handler, string method, RuleArgs args, int priority)
        {
            _rules.Add(new RuleMethod { Handler = handler, Args = args, Priority = priority, Name = RuleDescription.Name(method, args) });
        }

        public void AddRule(RuleHandler handler, RuleArgs args)
        {
            Add(handler, handler.Method.Name, args, 0);
        }

        public void AddRule(RuleHandler handler, string propertyName)
        {
            AddRule(handler, new RuleArgs(propertyName));
        }

        public void AddRule<T, R>(RuleHandler<T, R> handler, R args) where R : RuleArgs
        {
            Add(delegate (object target, RuleArgs e) { return handler((T)target, (R)e); }, handler.Method.Name, args, 0);
        }

        public void AddRule<T>(RuleHandler<T, RuleArgs> handler, string propertyName)
        {
            AddRule<T>(handler, propertyName, 0);
        }

        public void AddRule<T>(RuleHandler<T, RuleArgs> handler, string propertyName, int priority)
        {
            Add(delegate (object target, RuleArgs e) { return handler((T)target, e); }, handler.Method.Name, new RuleArgs(propertyName), priority);
        }

        /// <summary>Checks every rule, in priority order.</summary>
        public void CheckRules()
        {
            Check(null);
        }

        /// <summary>Checks the rules of one property, in priority order.</summary>
        public void CheckRules(string propertyName)
        {
            Check(propertyName);
        }

        private void Check(string propertyName)
        {
            // This stub runs every rule that matches the property, in priority order. CSLA can
            // stop early, after a failed rule whose arguments set StopProcessing or once the
            // priority passes ProcessThroughPriority; this stub has neither.
            List<RuleMethod> rules = _rules.FindAll(rule => propertyName == null || rule.Args.PropertyName == propertyName);
            rules.Sort((a, b) => a.Priority.CompareTo(b.Priority));
            foreach (RuleMethod rule in rules)
            {
                rule.Args.Description = string.Empty;
                if (rule.Handler(_target, rule.Args))
                    _brokenRules.Remove(rule.Name);
                else
                    _brokenRules.Set(rule.Name, rule.Args.PropertyName, rule.Args.Description);
            }
        }
    }

    /// <summary>Rules most objects share, on the value of the property their arguments name.</summary>
    public static class CommonRules
    {
        internal static object GetValue(object target, string propertyName)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                foreach (PropertyInfo property in type.GetProperties(flags))
                    if (property.Name == propertyName && property.GetIndexParameters().Length == 0)
                        return property.GetValue(target, null);
            }
            throw new ArgumentException("No property " + propertyName + " on " + target.GetType().Name);
        }

        public static bool StringRequired(object target, RuleArgs e)
        {
            object value = GetValue(target, e.PropertyName);
            if (value == null || value.ToString().Length == 0)
            {
                e.Description = e.PropertyFriendlyName + " required";
                return false;
            }
            return true;
        }

        public static bool StringMaxLength(object target, RuleArgs e)
        {
            int max = ((MaxLengthRuleArgs)e).MaxLength;
            object value = GetValue(target, e.PropertyName);
            if (value != null && value.ToString().Length > max)
            {
                e.Description = e.PropertyFriendlyName + " can not exceed " + max + " characters";
                return false;
            }
            return true;
        }

        public static bool IntegerMinValue(object target, RuleArgs e)
        {
            IntegerMinValueRuleArgs args = (IntegerMinValueRuleArgs)e;
            if (Convert.ToInt32(GetValue(target, e.PropertyName)) < args.MinValue)
            {
                e.Description = e.PropertyFriendlyName + " may not be less than " + args.MinValue.ToString(args.Format);
                return false;
            }
            return true;
        }

        public static bool MinValue<T>(object target, RuleArgs e) where T : IComparable
        {
            T min = ((MinValueRuleArgs<T>)e).MinValue;
            T value = (T)Convert.ChangeType(GetValue(target, e.PropertyName), typeof(T));
            if (value.CompareTo(min) < 0)
            {
                e.Description = e.PropertyFriendlyName + " can not be less than " + min;
                return false;
            }
            return true;
        }

        public static bool MaxValue<T>(object target, RuleArgs e) where T : IComparable
        {
            T max = ((MaxValueRuleArgs<T>)e).MaxValue;
            T value = (T)Convert.ChangeType(GetValue(target, e.PropertyName), typeof(T));
            if (value.CompareTo(max) > 0)
            {
                e.Description = e.PropertyFriendlyName + " can not exceed " + max;
                return false;
            }
            return true;
        }

        [Serializable]
        public class MaxLengthRuleArgs : RuleArgs
        {
            public MaxLengthRuleArgs(string propertyName, int maxLength)
                : base(propertyName)
            {
                MaxLength = maxLength;
            }

            public MaxLengthRuleArgs(string propertyName, string friendlyName, int maxLength)
                : base(propertyName, friendlyName)
            {
                MaxLength = maxLength;
            }

            internal int MaxLength { get; private set; }

            internal override IEnumerable<KeyValuePair<string, object>> Arguments
            {
                get { yield return new KeyValuePair<string, object>("MaxLength", MaxLength); }
            }
        }

        [Serializable]
        public class IntegerMinValueRuleArgs : RuleArgs
        {
            public IntegerMinValueRuleArgs(string propertyName, int minValue)
                : this(propertyName, null, minValue, null)
            {
            }

            public IntegerMinValueRuleArgs(string propertyName, string friendlyName, int minValue)
                : this(propertyName, friendlyName, minValue, null)
            {
            }

            public IntegerMinValueRuleArgs(string propertyName, string friendlyName, int minValue, string format)
                : base(propertyName, friendlyName)
            {
                MinValue = minValue;
                Format = format;
            }

            internal int MinValue { get; private set; }
            internal string Format { get; private set; }

            internal override IEnumerable<KeyValuePair<string, object>> Arguments
            {
                get { yield return new KeyValuePair<string, object>("MinValue", MinValue); }
            }
        }

        [Serializable]
        public class MinValueRuleArgs<T> : RuleArgs
        {
            public MinValueRuleArgs(string propertyName, T minValue)
                : base(propertyName)
            {
                MinValue = minValue;
            }

            public MinValueRuleArgs(string propertyName, string friendlyName, T minValue)
                : base(propertyName, friendlyName)
            {
                MinValue = minValue;
            }

            internal T MinValue { get; private set; }

            internal override IEnumerable<KeyValuePair<string, object>> Arguments
            {
                get { yield return new KeyValuePair<string, object>("MinValue", MinValue); }
            }
        }

        [Serializable]
        public class MaxValueRuleArgs<T> : RuleArgs
        {
            /// <summary>
            /// This stub has only the constructor that takes a friendly name. CSLA's
            /// MaxValueRuleArgs also has one with just the property name and the maximum.
            /// </summary>
            public MaxValueRuleArgs(string propertyName, string friendlyName, T maxValue)
                : base(propertyName, friendlyName)
            {
                MaxValue = maxValue;
            }

            internal T MaxValue { get; private set; }

            internal override IEnumerable<KeyValuePair<string, object>> Arguments
            {
                get { yield return new KeyValuePair<string, object>("MaxValue", MaxValue); }
            }
        }
    }
}
