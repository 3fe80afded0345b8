// Part of the stand-in Front, not the host's own code: models and list items, built as proxies of
// their interfaces over named values that are read when the framework reads them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Brarovo.Front.StandIn
{
	internal static class Models
	{
		public static T Create<T>(params (string Name, Func<object> Get)[] values)
		{
			return (T)Create(typeof(T), values);
		}

		public static object Create(Type type, params (string Name, Func<object> Get)[] values)
		{
			var model = DispatchProxy.Create(type, typeof(ModelProxy));
			foreach (var value in values)
				((ModelProxy)model).Values[value.Name] = value.Get;
			return model;
		}

		/// <summary>
		/// What the framework writes to a model's property.
		/// </summary>
		public static T OnSet<T>(this T model, string name, Action<object> set)
		{
			((ModelProxy)(object)model).Setters[name] = set;
			return model;
		}

		public class ModelProxy : DispatchProxy
		{
			internal Dictionary<string, Func<object>> Values { get; } = new Dictionary<string, Func<object>>();
			internal Dictionary<string, Action<object>> Setters { get; } = new Dictionary<string, Action<object>>();

			protected override object Invoke(MethodInfo targetMethod, object[] args)
			{
				var name = targetMethod.Name.Substring("get_".Length);
				if (targetMethod.Name.StartsWith("set_"))
				{
					if (Setters.TryGetValue(name, out var set))
						set(args[0]);
					return null;
				}
				if (Values.TryGetValue(name, out var get))
					return get();
				return targetMethod.ReturnType.IsValueType ? Activator.CreateInstance(targetMethod.ReturnType) : null;
			}
		}
	}
}
