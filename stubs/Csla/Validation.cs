// Stand-in for Csla.Validation (outside code that can't be had): rules on named properties, the
// common string rules and the broken rules they leave.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Csla.Validation
{
    /// <summary>
    /// A rule: true when it holds; when broken it puts its description in the args.
    /// </summary>
    public delegate bool RuleHandler(object target, RuleArgs e);

    public class RuleArgs
    {
        public RuleArgs(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }

        public string Description { get; set; }
    }

    [Serializable]
    public class BrokenRule
    {
        internal BrokenRule(string property, string description)
        {
            Property = property;
            Description = description;
        }

        public string Property { get; private set; }

        public string Description { get; private set; }
    }

    /// <summary>
    /// A plain List here, so its callers can add or remove entries; Csla's collection is a
    /// read-only list.
    /// </summary>
    [Serializable]
    public class BrokenRulesCollection : List<BrokenRule>
    {
        public override string ToString()
        {
            return string.Join(Environment.NewLine, this.Select(r => r.Description));
        }
    }

    /// <summary>
    /// Thrown by Save when the object breaks a rule.
    /// </summary>
    [Serializable]
    public class ValidationException : Exception
    {
        public ValidationException(string message)
            : base(message)
        {
        }
    }

    public static class CommonRules
    {
        public class MaxLengthRuleArgs : RuleArgs
        {
            public MaxLengthRuleArgs(string propertyName, int maxLength)
                : base(propertyName)
            {
                MaxLength = maxLength;
            }

            public int MaxLength { get; private set; }
        }

        public static bool StringRequired(object target, RuleArgs e)
        {
            if (string.IsNullOrEmpty(ValueOf(target, e) as string))
            {
                e.Description = e.PropertyName + " required";
                return false;
            }
            return true;
        }

        public static bool StringMaxLength(object target, RuleArgs e)
        {
            var max = ((MaxLengthRuleArgs)e).MaxLength;
            var value = ValueOf(target, e) as string;
            if (value != null && value.Length > max)
            {
                e.Description = e.PropertyName + " can not exceed " + max + " characters";
                return false;
            }
            return true;
        }

        private static object ValueOf(object target, RuleArgs e)
        {
            return target.GetType().GetProperty(e.PropertyName).GetValue(target, null);
        }
    }

    /// <summary>
    /// The rules of one business object and the ones it breaks now.
    /// </summary>
    [Serializable]
    public class ValidationRules
    {
        private readonly object _target;
        private readonly List<KeyValuePair<RuleHandler, RuleArgs>> _rules = new List<KeyValuePair<RuleHandler, RuleArgs>>();
        private readonly BrokenRulesCollection _brokenRules = new BrokenRulesCollection();

        internal ValidationRules(object target)
        {
            _target = target;
        }

        internal BrokenRulesCollection BrokenRules
        {
            get { return _brokenRules; }
        }

        public void AddRule(RuleHandler handler, string propertyName)
        {
            AddRule(handler, new RuleArgs(propertyName));
        }

        public void AddRule(RuleHandler handler, RuleArgs args)
        {
            _rules.Add(new KeyValuePair<RuleHandler, RuleArgs>(handler, args));
        }

        public void CheckRules()
        {
            _brokenRules.Clear();
            foreach (var rule in _rules)
                Check(rule);
        }

        public void CheckRules(string propertyName)
        {
            _brokenRules.RemoveAll(r => r.Property == propertyName);
            foreach (var rule in _rules.Where(r => r.Value.PropertyName == propertyName))
                Check(rule);
        }

        private void Check(KeyValuePair<RuleHandler, RuleArgs> rule)
        {
            var args = rule.Value;
            args.Description = null;
            if (!rule.Key(_target, args))
                _brokenRules.Add(new BrokenRule(args.PropertyName, args.Description));
        }
    }
}
