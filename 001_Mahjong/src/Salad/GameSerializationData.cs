/*
 * Serializes the global AppSettings and SaladSettings together into one JSON string and restores
 * them from such a string. SerializeToString writes type names for every object.
 * DeserializeFromStringAndRestoreToGame reads them back through a type binder that allows only a
 * fixed set of types, then swaps both objects into AppSettingsManager and runs OnDeserialized.
 * Both methods swallow exceptions, so they return null or change nothing.
 */
using Salad;
using System;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json.Serialization;

namespace Salad
{
    [DataContract]
    public class GameSerializationData
    {
        [DataMember]
        private SaladSettings SaladSettings;

        [DataMember]
        private AppSettings AppSettings;

        private GameSerializationData()
        {
        }

        /// <summary>
        /// Checks each type name found in the JSON before Json.NET creates the type; a rejection
        /// throws, and the restore's catch turns that into a no-op.
        /// </summary>
        private sealed class GameDataTypeBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                if (!IsAllowed(type))
                {
                    throw new Newtonsoft.Json.JsonSerializationException("Type is not allowed in game data: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Arrays and closed generics are checked part by part. For example,
            /// Dictionary&lt;string, DateTime&gt;, as in PurchaseTime, passes because
            /// Dictionary&lt;,&gt; is in System.Collections.Generic and both arguments are allowed.
            /// Other types pass only through the SerializationTypes list or the two assembly
            /// checks.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }
                if (type.IsGenericType && !type.IsGenericTypeDefinition)
                {
                    return IsAllowed(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsAllowed);
                }
                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                    || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(object))
                {
                    return true;
                }
                if (type.IsGenericTypeDefinition && (type.Namespace == "System.Collections.Generic" || type == typeof(Nullable<>)))
                {
                    return true;
                }
                return Array.IndexOf(Salad.AppSettings.SerializationTypes, type) >= 0
                    || type.Assembly == typeof(Salad.AppSettings).Assembly
                    || type.Assembly == typeof(Salad.SaladSettings).Assembly;
            }
        }

        /// <summary>
        /// Both settings must be present before anything is replaced; AppSettings is assigned
        /// first, and OnDeserialized runs on the new instance after both swaps.
        /// </summary>
        public static void DeserializeFromStringAndRestoreToGame(string s)
        {
            try
            {
                GameSerializationData gameSerializationData = Newtonsoft.Json.JsonConvert.DeserializeObject<GameSerializationData>(s, new Newtonsoft.Json.JsonSerializerSettings()
                {
                    TypeNameHandling = Newtonsoft.Json.TypeNameHandling.All,
                    ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace,
                    SerializationBinder = new GameDataTypeBinder(),
                    ContractResolver = GameDataContractResolver.Instance
                });

                if (gameSerializationData.AppSettings != null && gameSerializationData.SaladSettings != null)
                {
                    AppSettingsManager.AppSettings = gameSerializationData.AppSettings;
                    AppSettingsManager.SaladSettings = gameSerializationData.SaladSettings;

                    AppSettingsManager.AppSettings.OnDeserialized();
                }
            }
            catch (Exception)
            {
            }                      
        }

        /// <summary>
        /// Returns null when either global object is missing or serialization throws, so a caller
        /// must handle a null string.
        /// </summary>
        public static string SerializeToString()
        {
            try
            {
                if(AppSettingsManager.AppSettings == null || AppSettingsManager.SaladSettings == null)
                {
                    return null;
                }

                var modelToSerialize = new GameSerializationData();
                modelToSerialize.SaladSettings = AppSettingsManager.SaladSettings;
                modelToSerialize.AppSettings = AppSettingsManager.AppSettings;

                return Newtonsoft.Json.JsonConvert.SerializeObject(
                    modelToSerialize,
                    new Newtonsoft.Json.JsonSerializerSettings()
                    {
                        TypeNameHandling = Newtonsoft.Json.TypeNameHandling.All,
                        ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace
                    }
                );
            }
            catch (Exception)
            {
            }            
            return null;
        }
    }
}
