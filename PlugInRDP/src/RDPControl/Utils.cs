using System;
using System.Reflection;

namespace PlugInRDP.RDPControl
{
	/// <summary>
	/// Reflection on the RDP control's objects. A property is named by its path from the object,
	/// e.g. "AdvancedSettings2.RDPPort"; with an interface type given, the members are looked up on
	/// that interface and the interfaces it extends.
	/// </summary>
	public static class Utils
	{
		public static object GetValue(object obj, string property)
		{
			return GetValue(obj, property, obj.GetType());
		}

		public static object GetValue(object obj, string property, Type type)
		{
			PropertyInfo info = FindProperty(ref obj, property, type);
			return info.GetValue(obj, null);
		}

		public static void SetValue(object obj, string property, object value)
		{
			SetValue(obj, property, value, obj.GetType());
		}

		public static void SetValue(object obj, string property, object value, Type type)
		{
			PropertyInfo info = FindProperty(ref obj, property, type);
			info.SetValue(obj, value, null);
		}

		public static object CallMethod(object obj, string method, params object[] parameters)
		{
			return CallMethod(obj, method, obj.GetType(), parameters);
		}

		public static object CallMethod(object obj, string method, Type type, params object[] parameters)
		{
			int count = parameters == null ? 0 : parameters.Length;
			foreach (Type candidate in TypeAndInterfaces(type))
			{
				foreach (MethodInfo info in candidate.GetMethods(BindingFlags.Instance | BindingFlags.Public))
				{
					if (info.Name == method && info.GetParameters().Length == count)
						return info.Invoke(obj, parameters);
				}
			}
			throw new MissingMethodException(type.Name, method);
		}

		public static bool IsBitSet(int value, int bit)
		{
			return (value & bit) == bit;
		}

		/// <summary>Follows the path up to its last part: obj becomes the object that holds it.</summary>
		private static PropertyInfo FindProperty(ref object obj, string property, Type type)
		{
			string[] parts = property.Split('.');
			for (int i = 0; ; i++)
			{
				PropertyInfo info = null;
				foreach (Type candidate in TypeAndInterfaces(type))
				{
					info = candidate.GetProperty(parts[i], BindingFlags.Instance | BindingFlags.Public);
					if (info != null)
						break;
				}
				if (info == null)
					throw new MissingMemberException(type.Name, parts[i]);
				if (i == parts.Length - 1)
					return info;
				obj = info.GetValue(obj, null);
				type = obj.GetType();
			}
		}

		private static Type[] TypeAndInterfaces(Type type)
		{
			Type[] interfaces = type.IsInterface ? type.GetInterfaces() : new Type[0];
			Type[] types = new Type[interfaces.Length + 1];
			types[0] = type;
			interfaces.CopyTo(types, 1);
			return types;
		}
	}
}
