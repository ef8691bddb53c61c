#nullable enable
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using static IronSoftware.Logger;

namespace Iron.WebScraper.Extensions
{
    /// <summary>
    /// Абстрактный класс для работы с лицензиями
    /// </summary>
    internal abstract class LicenseBase<TLicense> where TLicense : LicenseBase<TLicense>
    {
        public static readonly string FileExtension = "";
        public static readonly string ReservedName = "";
        public static readonly string ReservedTag = "";

        protected LicenseBase()
        {
        }

        [JsonIgnore]
        public abstract bool IsValid { get; }

        public abstract string ComputeChecksum();

        [JsonProperty("LicenseKey")]
        public string? LicenseKey { get; set; }

        [JsonProperty("ProductName")]
        public string? ProductName { get; set; }

        [JsonProperty("ExpirationDate")]
        public DateTime? ExpirationDate { get; set; }

        [JsonProperty("LastCheck")]
        public DateTime? LastCheck { get; set; }

        [JsonProperty("Checksum")]
        public string? Checksum { get; set; }

        [JsonIgnore]
        public string? FilePath { get; private set; }

        [JsonIgnore]
        public virtual string FileNamePrefix { get; set; } = "";

        /// <summary>
        /// Определяет из атрибута класса, хранится ли лицензия в виде байтов
        /// </summary>
        [JsonIgnore]
        public static bool UseBinaryStorage
        {
            get
            {
                // Inherited attributes count, so a base type of TLicense can set the storage mode;
                // with no attribute the license is stored as text.
                var attributes = Attribute.GetCustomAttributes(typeof(TLicense), typeof(cnblwg), true);
                return attributes.Length > 0
                  ? ((cnblwg)attributes.First()).xoagbj
                  : false;
            }
        }

        /// <summary>
        /// Получает название продукта из атрибута класса
        /// </summary>
        [JsonIgnore]
        public static string ProductTitle
        {
            get
            {
                // Without the attribute the title is the type name with every "License" removed,
                // so a type named AcmeLicense gives "Acme".
                var attributes = Attribute.GetCustomAttributes(typeof(TLicense), typeof(cnblwf), true);
                return attributes.Length > 0
                  ? ((cnblwf)attributes.First()).knmweb
                  : typeof(TLicense).Name.Replace("License", "");
            }
        }

        /// <summary>
        /// Проверяет, истек ли срок действия лицензии
        /// </summary>
        [JsonIgnore]
        public bool IsExpired
        {
            get
            {
                var expirationDate = ExpirationDate;
                var now = DateTime.UtcNow;
                // A license with no expiration date never expires; the comparison is strictly
                // before the current UTC time.
                return expirationDate.HasValue ? expirationDate.GetValueOrDefault() < now : false;
            }
        }

        /// <summary>
        /// Проверяет, устарела ли последняя проверка лицензии
        /// </summary>
        [JsonIgnore]
        public virtual bool IsCheckOutdated
        {
            get
            {
                var lastCheck = LastCheck;
                var now = DateTime.UtcNow;
                var threshold = now.AddDays(cnblyg.terneh(6));
                // A license with no LastCheck is never reported as outdated; otherwise it is
                // outdated when LastCheck falls before the computed threshold.
                return lastCheck.HasValue ? lastCheck.GetValueOrDefault() < threshold : false;
            }
        }

        /// <summary>
        /// Загружает все лицензии из папки лицензий
        /// </summary>
        public static List<TLicense> LoadAll()
        {
            Log($"Запуск {ProductTitle}Wrapper...", ConsoleColor.DarkYellow);

            string folder = GetLicenseFolder();

            // A missing folder means no licenses, so an empty list is returned instead of an
            // exception.
            if (!Directory.Exists(folder))
            {
                Log($"Папка лицензий не найдена: {folder}", ConsoleColor.DarkYellow);
                return new List<TLicense>();
            }

            List<TLicense> licenses = new List<TLicense>();
            List<string> files = Directory.GetFiles(folder)
              .Where(file => file.EndsWith(ProductTitle + "Wrapper." + FileExtension))
              .ToList();

            foreach (var file in files)
            {
                var license = LoadFromFile(file);
                // LoadFromFile already returns null for missing, unreadable, unparsable or expired
                // files, so this check adds only the subclass IsValid rule; null and invalid files
                // are both skipped without stopping the loop.
                if (license != null && license.IsValid)
                {
                    licenses.Add(license);
                }
            }

            Log($"Загружено {licenses.Count} валидных лицензий {ProductTitle}Wrapper из {files.Count} найденных", ConsoleColor.DarkYellow);
            return licenses;
        }

        /// <summary>
        /// Загружает лицензию по ключу и опционально по префиксу имени файла
        /// </summary>
        public static TLicense? Load(string key, string prefix = "")
        {
            Log($"Запрос конкретной лицензии {ProductTitle}Wrapper...", ConsoleColor.DarkYellow);
            string path = BuildFilePath(key, prefix);
            var license = LoadFromFile(path);
            if (license == null)
            {
                return null;
            }

            if (!license.IsValid)
            {
                Log($"Лицензия {ProductTitle}Wrapper невалидна", ConsoleColor.DarkYellow);
                return null;
            }

            Log($"Лицензия {ProductTitle}Wrapper успешно загружена", ConsoleColor.DarkYellow);
            return license;
        }

        /// <summary>
        /// Загружает лицензию из файла по полному пути
        /// </summary>
        public static TLicense? LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Log($"Лицензия {ProductTitle}Wrapper: файл не существует", ConsoleColor.DarkYellow);
                return null;
            }
            // The storage mode comes from the attribute on TLicense, so a file written in one mode
            // is read back the same way only while that attribute stays unchanged.
            string? data = UseBinaryStorage ? ReadBytes(path) : ReadText(path);
            // Deserialize returns null on missing data or any JSON error, so a damaged file yields
            // null here instead of an exception.
            var license = (LicenseBase<TLicense>?)Deserialize(data);

            if (license == null)
            {
                return null;
            }

            // Expired licenses are rejected before FilePath is set, so callers never get an
            // expired instance bound to a file.
            if (license.IsExpired)
            {
                Log($"Лицензия {ProductTitle}Wrapper истекла", ConsoleColor.DarkYellow);

                return null;
            }
            // FilePath is not serialized, so it is only known after a load or save and lets the
            // instance Delete() remove its own file.
            license.FilePath = path;
            return (TLicense)license;
        }

        public void Save()
        {
            Log($"Публичная активация лицензии {ProductTitle}Wrapper", ConsoleColor.DarkYellow);

            // An empty or null ProductName would build a file name without a key, so saving is
            // refused with an exception.
            if (string.IsNullOrEmpty(ProductName))
            {
                Log($"Ошибка активации лицензии {ProductTitle}Wrapper", ConsoleColor.DarkYellow);
                throw new InvalidOperationException($"Ошибка активации лицензии {ProductTitle}Wrapper");
            }

            // ProductName is used as the key part of the file name, so two licenses with the same
            // ProductName and prefix share one file and the later save replaces the earlier one.
            string path = BuildFilePath(ProductName, FileNamePrefix);

            SaveTo(path);
        }

        public void SaveTo(string path)
        {
            Log($"Сохранение данных лицензии {ProductTitle}Wrapper", ConsoleColor.DarkYellow);

            // SaveTo repeats the ProductName check because it can be called directly with any
            // path.
            if (string.IsNullOrEmpty(ProductName))
            {
                Log($"Ошибка сохранения данных лицензии", ConsoleColor.DarkYellow);
                throw new InvalidOperationException($"Can't save {ProductTitle}Wrapper");
            }

            // LastCheck is stamped before the checksum is computed, so a checksum that covers
            // LastCheck matches the stored value.
            LastCheck = DateTime.UtcNow;
            // The checksum is computed before serialization so the written JSON holds the current
            // Checksum.
            Checksum = ComputeChecksum();
            string data = Serialize();

            // Write failures are logged and swallowed by both writers, yet FilePath is still set
            // afterwards.
            if (UseBinaryStorage)
            {
                WriteBytes(data, path);
            }
            else
            {
                WriteText(data, path);
            }

            FilePath = path;
        }

        /// <summary>
        /// Загружает лицензию из строки JSON
        /// </summary>
        public static TLicense? Deserialize(string? json)
        {
            Log($"Десериализация данных лицензии {ProductTitle}Wrapper", ConsoleColor.DarkYellow);

            if (json == null)
            {
                Log($"Ошибка при десериализации данных лицензии {ProductTitle}Wrapper: нет данных", ConsoleColor.DarkYellow);
                return null;
            }

            try
            {
                // Only JSON properties marked with JsonProperty are expected; FilePath and the
                // computed flags are ignored and stay at their defaults.
                return JsonConvert.DeserializeObject<TLicense>(json);
            }
            catch (Exception ex)
            {
                Log($"Ошибка при десериализации данных лицензии {ProductTitle}Wrapper > {ex.Message}", ConsoleColor.DarkYellow);
            }

            return null;
        }

        /// <summary>
        /// Преобразует объект лицензии в строку JSON
        /// </summary>
        public string Serialize()
        {
            Log($"Сериализация {ProductTitle}Wrapper", ConsoleColor.DarkYellow);

            // Formatting.None keeps the JSON on one line, which is the exact text handed to the
            // writer or the byte encoder.
            return JsonConvert.SerializeObject(this, Formatting.None);
        }

        /// <summary>
        /// Удаляет все файлы из папки лицензий
        /// </summary>
        public static void DeleteAllFiles()
        {
            Log($"Удаление всех данных лицензий",
                ConsoleColor.DarkYellow);
            string folder = GetLicenseFolder();

            if (!Directory.Exists(folder))
            {
                Log($"No directory found: {folder}", ConsoleColor.DarkYellow);
                return;
            }

            // Every file in the folder is deleted regardless of product, and a failure on one file
            // is logged without stopping the rest.
            string[] files = Directory.GetFiles(folder);
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                try
                {
                    File.Delete(file);
                    Log($"Deleted license file: {file}", ConsoleColor.DarkYellow);
                }
                catch (Exception ex)
                {
                    Log($"Failed to delete license file: {file} > {ex.Message}", ConsoleColor.DarkYellow);
                }
            }
        }

        /// <summary>
        /// Удаляет все лицензии данного типа из папки лицензий
        /// </summary>
        public static void DeleteAll()
        {
            Log($"Удаление всех данных лицензии {ProductTitle}Wrapper", ConsoleColor.DarkYellow);
            string folder = GetLicenseFolder();

            if (!Directory.Exists(folder))
            {
                Log($"No directory found: {folder}", ConsoleColor.DarkYellow);
                return;
            }

            string[] files = Directory.GetFiles(folder);
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                try
                {
                    // Only files whose names end with this product's suffix are deleted; other
                    // products' licenses in the same folder stay.
                    if (File.Exists(file) && file.EndsWith(ProductTitle + "Wrapper." + FileExtension))
                    {
                        File.Delete(file);
                        Log($"Deleted license file: {file}", ConsoleColor.DarkYellow);
                    }
                }
                catch (Exception ex)
                {
                    Log($"Failed to delete license file: {file} > {ex.Message}", ConsoleColor.DarkYellow);
                }
            }
        }

        /// <summary>
        /// Удаляет конкретную лицензию
        /// </summary>
        public static void Delete(
         string? key,
      string prefix = ""
            )
        {
            Log($"Удаление лицензии {ProductTitle}Wrapper: {key}", ConsoleColor.DarkYellow);

            // A null or empty key is skipped here, unlike BuildFileName, which would put
            // "Undefined" in its place.
            if (string.IsNullOrEmpty(key))
            {
                Log(
                    $"Пустой или null ключ лицензии {ProductTitle}Wrapper, пропускаем удаление",
                    ConsoleColor.DarkYellow);
                return;
            }

            string path = BuildFilePath(key, prefix);

            if (!File.Exists(path))
            {
                Log($"Нет файла лицензии: {path}", ConsoleColor.DarkYellow);
                return;
            }

            try
            {
                File.Delete(path);
                Log($"Удален файл лицензии: {path}", ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Log($"Ошибка удаления файла лицензии {path} > {ex.Message}", ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// Удаляет текущий экземпляр лицензии
        /// </summary>
        public void Delete()
        {
            Log(
                $"Удаление лицензии {ProductTitle}Wrapper из {FilePath}",
                ConsoleColor.DarkYellow);

            // An instance that was never loaded or saved has no FilePath, so there is nothing to
            // delete.
            if (string.IsNullOrEmpty(FilePath))
            {
                Log($"Пустой или null путь к лицензии", ConsoleColor.DarkYellow);
                return;
            }

            // A file removed since it was loaded is logged and not treated as an error.
            if (!File.Exists(FilePath))
            {
                Log($"Файл лицензии не  существует: {FilePath}", ConsoleColor.DarkYellow);
                return;
            }

            try
            {
                File.Delete(FilePath);
                Log($"Удалена лицензия из {FilePath}", ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Log($"Ошибка удаления лицензии из {FilePath} > {ex.Message}", ConsoleColor.DarkYellow);
            }
        }

        #region Helpers

        /// <summary>
        /// Возвращает путь к папке с лицензиями
        /// </summary>
        private static string GetLicenseFolder()
        {
            return cnblvp.votvxx("Licenses");
        }

        /// <summary>
        /// Формирует имя файла лицензии на основе ключа и префикса
        /// </summary>
        private static string BuildFileName(
  string? key,
          string? prefix)
        {
            string fileName =
                $"{(!string.IsNullOrEmpty(prefix) ? $"{prefix}_" : "")}{key ?? "Undefined"}_{ProductTitle}_{FileExtension}";

            return fileName;
        }

        /// <summary>
        /// Полный путь к файлу лицензии
        /// </summary>
        private static string BuildFilePath(
      string? key,
      string? prefix)
        {
            Log($"Формирование пути к файлу лицензии {ProductTitle}Wrapper для ключа {key}", ConsoleColor.DarkYellow);
            string folder = GetLicenseFolder();
            var fileName = BuildFileName(key, prefix);
            string path = Path.Combine(folder, fileName);
            Log($"{ProductTitle}Wrapper: файл лицензии {path}", ConsoleColor.DarkYellow);
            return path;
        }

        /// <summary>
        /// Читает данные лицензии как байты из файла
        /// </summary>
        private static string? ReadBytes(string path)
        {
            Log($"Чтение байтов данных лицензии {ProductTitle}Wrapper", ConsoleColor.DarkYellow);

            try
            {
                using FileStream stream =
                 new FileStream(path, FileMode.Open);

                // The buffer is sized to the whole file so the decoder gets all of its bytes at
                // once.
                byte[] buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);

                return cnblvp.votvyg(buffer);
            }
            catch (Exception ex)
            {
                Log($"Ошибка чтения данных лицензии {ProductTitle}Wrapper > {ex.Message}", ConsoleColor.DarkYellow);
            }

            return null;
        }

        /// <summary>
        /// Читает данные лицензии как строку из файла
        /// </summary>
        private static string? ReadText(string path)
        {
            Log($"Чтение строки данных лицензии {ProductTitle}Wrapper", ConsoleColor.DarkYellow);

            try
            {
                return File.ReadAllText(path);
            }
            catch (Exception ex)
            {
                Log($"Ошибка чтения данных лицензии {ProductTitle}Wrapper > {ex.Message}", ConsoleColor.DarkYellow);
            }

            return null;
        }

        /// <summary>
        /// Записывает данные лицензии в файл как байты
        /// </summary>
        private static void WriteBytes(
            string data,
             string path)
        {
            Log(
          $"Запись данных байтов лицензии в {path}",
               ConsoleColor.DarkYellow);

            byte[] bytes = cnblvp.votvye(data);

            try
            {
                using FileStream stream = new FileStream(path, FileMode.Create);
                stream.Write(bytes, 0, bytes.Length);

                Log($"Записаны данные байтов лицензии {ProductTitle}Wrapper успешно",
                   ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Log($"Ошибка записи данных байтов лицензии в {path} > {ex.Message}",
                   ConsoleColor.DarkYellow);
            }
        }

        /// <summary>
        /// Записывает данные лицензии в файл как строку
        /// </summary>
        private void WriteText(
      string data,
                string path)
        {
            try
            {
                System.IO.File.WriteAllText(path, data);
                Log($"Записаны данные байтов лицензии {ProductTitle}Wrapper успешно",
                   ConsoleColor.DarkYellow);
            }
            catch (Exception ex)
            {
                Log($"Ошибка записи данных байтов лицензии в : {path} > {ex.Message}",
                   ConsoleColor.DarkYellow);
            }
        }

        #endregion
    }
}
