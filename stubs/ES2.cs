// Replacement for the ES2 save library (a store asset no registry serves): each key is a file in
// Application.persistentDataPath holding its value as JSON, so saved progress survives a restart.
using System.IO;
using System.Text.Json;

public static class ES2 {
    static string PathOf(string key) { return Path.Combine(UnityEngine.Application.persistentDataPath, key); }
    public static void Save<T>(T data, string key) {
        Directory.CreateDirectory(UnityEngine.Application.persistentDataPath);
        File.WriteAllText(PathOf(key), JsonSerializer.Serialize(data));
    }
    public static bool Exists(string key) { return File.Exists(PathOf(key)); }
    public static T Load<T>(string key) { return JsonSerializer.Deserialize<T>(File.ReadAllText(PathOf(key))); }
    public static T[] LoadArray<T>(string key) { return Load<T[]>(key); }
}
