/*
 * Packages the game's two settings objects as one JSON string for cloud storage and restores them
 * from it. Prepare serializes the global AppSettings and SaladSettings into GameSerializedData,
 * and Pack and Unpack move a CloudSettings in and out of a holder under V1. Load deserializes the
 * string and swaps the result into AppSettingsManager. On read, a type binder limits which type
 * names from the JSON may be created, and any failure leaves the current settings untouched.
 */
using Mahjong.GameModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Salad
{
    public class CloudSettingsHolder
    {
        public CloudSettings V1
        {
            get;set;
        }
    }
    
    public class CloudSettings
    {
        public int Id;
        public string GameSerializedData;

        /// <summary>
        /// Checks each type named in the JSON, since TypeNameHandling.All lets the stored data
        /// choose the types; a rejected type throws, and the restore's catch then drops the whole
        /// load.
        /// </summary>
        private sealed class GameDataTypeBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                if (!IsAllowed(type))
                {
                    throw new JsonSerializationException("Type is not allowed in game data: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Arrays are checked by element type, and closed generics by their definition and
            /// every argument. For example, Dictionary&lt;string, Statistic&gt; passes because
            /// Dictionary&lt;,&gt; is in System.Collections.Generic, string is allowed and
            /// Statistic is in SerializationTypes. Otherwise only listed types and types from the
            /// AppSettings or SaladSettings assemblies pass.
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
        /// Envelope for both settings objects; the private fields are still written and read
        /// because they carry DataMember.
        /// </summary>
        [DataContract]
        private class GameSerializationData
        {
            [DataMember]
            private SaladSettings SaladSettings;

            [DataMember]
            private AppSettings AppSettings;

            private GameSerializationData()
            {
            }

            /// <summary>
            /// Replaces the global settings only when both parts come back non-null. AppSettings is
            /// swapped first, and OnDeserialized runs on the new instance. Any exception, including
            /// a binder rejection, is swallowed, so a bad string changes nothing.
            /// </summary>
            public static void DeserializeFromStringAndRestoreToGame(string s)
            {
                try
                {
                    GameSerializationData gameSerializationData = Newtonsoft.Json.JsonConvert.DeserializeObject<GameSerializationData>(s, new Newtonsoft.Json.JsonSerializerSettings()
                    {
                        TypeNameHandling = TypeNameHandling.All,
                        ObjectCreationHandling = ObjectCreationHandling.Replace,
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
                catch
                {
                }
            }

            /// <summary>
            /// Returns null if either global settings object is missing or serialization throws;
            /// type names are written for every object so the reader can rebuild them.
            /// </summary>
            public static string SerializeToString()
            {
                try
                {
                    if (AppSettingsManager.AppSettings == null || AppSettingsManager.SaladSettings == null)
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
                            TypeNameHandling = TypeNameHandling.All,
                            ObjectCreationHandling = ObjectCreationHandling.Replace
                        }
                    );
                }
                catch
                {
                }
                return null;
            }
        }


        /// <summary>
        /// Can hold a null string when serialization fails; Load then skips it.
        /// </summary>
        public static CloudSettings Prepare()
        {
            return new CloudSettings() { GameSerializedData = GameSerializationData.SerializeToString() };
        }


        public void Pack(CloudSettingsHolder holder)
        {
            holder.V1 = this;
        }

        public static CloudSettings Unpack(CloudSettingsHolder cloudSettingsHolder)
        {
            return cloudSettingsHolder.V1;
        }

        /// <summary>
        /// Null or empty data is ignored, leaving the current settings as they are.
        /// </summary>
        public void Load()
        {

            if (GameSerializedData != null && GameSerializedData.Length > 0)
            {
                GameSerializationData.DeserializeFromStringAndRestoreToGame(GameSerializedData);
            }
        }
    }
}
