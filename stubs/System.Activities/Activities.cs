// Stand-in for Workflow Foundation's System.Activities: activities with input arguments, and the
// invoker that binds inputs to them and runs them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace System.Activities
{
    public abstract class Activity
    {
        public string DisplayName { get; set; }

        internal abstract object Run(CodeActivityContext context);
    }

    public abstract class CodeActivity<TResult> : Activity
    {
        protected abstract TResult Execute(CodeActivityContext context);

        internal override object Run(CodeActivityContext context) => Execute(context);
    }

    public sealed class CodeActivityContext
    {
        internal readonly Dictionary<object, object> Values = new Dictionary<object, object>();
    }

    public sealed class InArgument<T>
    {
        public T Get(CodeActivityContext context) => (T)context.Values[this];
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredArgumentAttribute : Attribute { }

    public static class WorkflowInvoker
    {
        /// <summary>
        /// Binds each input to the InArgument property of that name, refuses an input that names no
        /// argument and a required argument left unbound, then runs the activity. Its value comes
        /// back under "Result".
        /// </summary>
        public static IDictionary<string, object> Invoke(Activity workflow, IDictionary<string, object> inputs)
        {
            var context = new CodeActivityContext();
            foreach (var input in inputs)
            {
                var property = workflow.GetType().GetProperty(input.Key);
                if (property == null || !property.PropertyType.IsGenericType || property.PropertyType.GetGenericTypeDefinition() != typeof(InArgument<>))
                    throw new ArgumentException($"'{input.Key}' is not an argument of {workflow.GetType().Name}.", nameof(inputs));

                var argument = property.GetValue(workflow) ?? Activator.CreateInstance(property.PropertyType);
                property.SetValue(workflow, argument);
                context.Values[argument] = input.Value;
            }

            var unbound = workflow.GetType().GetProperties()
                .FirstOrDefault(x => x.IsDefined(typeof(RequiredArgumentAttribute)) && !inputs.ContainsKey(x.Name));
            if (unbound != null)
                throw new ArgumentException($"The required argument '{unbound.Name}' of {workflow.GetType().Name} is not bound.", nameof(inputs));

            return new Dictionary<string, object> { ["Result"] = workflow.Run(context) };
        }
    }
}
