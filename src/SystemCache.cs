/*
 * Finds a file by name across several candidate folders and copies embedded assembly resources to
 * disk. GetFilePathIfExist tries the given path, then searches recursively under its directory,
 * the working directory, the base directory, the CodeBase directory and the assembly location
 * directory. If none of these has the file, it looks in the base directory and its parent for a
 * folder holding a .sln file. When that folder contains the file, it copies the file into the base
 * directory and runs the search again with copying turned off. GetCurrentDirectoryFiles performs
 * the recursive directory search. LoadEmbeddedFile gets a resource stream by name suffix through
 * GetEmbeddedResourceStream and writes it to a destination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Security.Cryptography;
using System.Collections.Concurrent;

namespace Iron.WebScraper.Extensions
{
    class SystemCache
    {
        public static bool TryCacheEmbeddedFile(string destination, string content)
        {
            // This call is outside the try, so a FileNotFoundException from the search reaches the
            // caller instead of producing false.
            string safeFile = GetFilePathIfExist(destination, true);

            try
            {
                using (var fileStream = new FileStream(safeFile, FileMode.Open, FileAccess.Read))
                {
                    fileStream.WriteFile(content);
                    return true;
                }
            }
            catch (Exception e)
            {
                // Any exception raised while opening or writing returns false.
                return false;
            }
        }

        ///<exception cref="FileNotFoundException"></exception>
        internal static string GetFilePathIfExist(string filePath, bool allowCopy = true)
        {
            // Only the file name is searched for; the directory part of filePath serves only as
            // the first search root.
            string fileName = Path.GetFileName(filePath);

            if (File.Exists(filePath))
            {
                return filePath;
            }

            //1. check on the given file path location.
            try
            {
                string dirPath = Path.GetDirectoryName(filePath);

                // A bare file name has an empty directory, which becomes "." so the first search
                // starts in the current directory.
                dirPath = string.IsNullOrWhiteSpace(dirPath) ? "." : dirPath;
                if (dirPath != null && Directory.Exists(Path.GetFullPath(dirPath!)))
                {
                    var foundFiles = GetCurrentDirectoryFiles(Path.GetFullPath(dirPath), fileName, true);
                    if (foundFiles.Count() > 0)
                    {
                        // The first match is returned in search order; each step's catch swallows
                        // errors so the next location is tried.
                        return foundFiles.Select(Path.GetFullPath).First();
                    }
                }
            }
            catch { }


            //2. check on the current working folder of the running program
            try
            {
                var workingDirectory = Directory.GetCurrentDirectory(); ;
                if (workingDirectory != null && Directory.Exists(Path.GetFullPath(workingDirectory)))
                {
                    var foundFiles = GetCurrentDirectoryFiles(Path.GetFullPath(workingDirectory), fileName, true);
                    if (foundFiles.Count() > 0)
                    {
                        return foundFiles.Select(Path.GetFullPath).First();
                    }
                }
            }
            catch { }


            //3. check on the application running folder. using BaseDirectory
            try
            {
                var localBaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                if (localBaseDirectory != null && Directory.Exists(Path.GetFullPath(localBaseDirectory)))
                {
                    var foundFiles = GetCurrentDirectoryFiles(Path.GetFullPath(localBaseDirectory), fileName, true);
                    if (foundFiles.Count() > 0)
                    {
                        return foundFiles.Select(Path.GetFullPath).First();
                    }
                }
            }
            catch { }


            //4. check on local executing folder CodeBase
            try
            {
                var executingDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
                if (executingDirectory != null && Directory.Exists(Path.GetFullPath(executingDirectory)))
                {
                    var foundFiles = GetCurrentDirectoryFiles(Path.GetFullPath(executingDirectory), fileName, true);
                    if (foundFiles.Count() > 0)
                    {
                        return foundFiles.Select(Path.GetFullPath).First();
                    }
                }
            }
            catch { }


            //5. Determine whether the executing file has been download completely, eg. download via nuget
            try
            {
                var executingDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                if (executingDirectory != null && Directory.Exists(Path.GetFullPath(executingDirectory)))
                {
                    var foundFiles = GetCurrentDirectoryFiles(Path.GetFullPath(executingDirectory), fileName, true);
                    if (foundFiles.Count() > 0)
                    {
                        return foundFiles.Select(Path.GetFullPath).First();
                    }
                }
            }
            catch { };


            //6. try to allocate the wiring DotNet solution and locate the file there. This is meant to make windows testing easier.
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            try
            {
                if (dir is not null)
                {
                    // The loop runs twice, checking the base directory and then its parent.
                    for (int i = 0; i < 2; i++)
                    {
                        if (dir.EnumerateFiles("*.sln").Count() > 0)
                        {
                            // The search starts from the folder containing the .sln file, not from
                            // the original directory.
                            var foundFiles = GetCurrentDirectoryFiles(dir.FullName, fileName, true);
                            if (foundFiles.Count() > 0)
                            {
                                if (allowCopy)
                                {
                                    try
                                    {
                                        // File.Copy does not overwrite, so an existing file at the
                                        // destination throws, the catch below ignores it, and the
                                        // exception after the catch is thrown.
                                        File.Copy(foundFiles.First(), Path.Combine(Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory), fileName));
                                        // because we have copied the file to the structure,
                                        // now we re-search for the file so that we can check we have successfully done so.
                                        return GetFilePathIfExist(filePath, false);
                                    }
                                    catch { } // ignored

                                }
                                // This also runs when allowCopy is false, so the second pass
                                // through this step always throws here rather than copying again.
                                throw new FileNotFoundException($"File \"{fileName}\" was found but not copied to location", fileName);
                            }
                        }

                        dir = dir.Parent;
                        if (dir is null) break;
                    }

                }
            }
            catch (FileNotFoundException e)
            {
                // Only an exception for this file name is rethrown; any other is ignored so the
                // general not-found exception below is thrown.
                if (e.FileName == fileName) throw e;
            }

            throw new FileNotFoundException($"File \"{fileName}\" failed to located locally", fileName);
        }


        /// <summary>
        /// Depth-first search using filename as a Directory.GetFiles pattern. With
        /// searchRecursively false, matches come from the whole tree. With true, a folder that
        /// holds a match returns it without descending further, while a folder with no match still
        /// searches every subfolder.
        /// </summary>
        private static IEnumerable<string> GetCurrentDirectoryFiles(string directory, string filename, bool searchRecursively = false)
        {
            var foundSearchFile = new List<String>();

            try
            {
                // Matches in the current folder are added before subfolders, so callers taking
                // First get the shallowest match along each branch.
                foundSearchFile.AddRange(Directory.GetFiles(directory, filename, SearchOption.TopDirectoryOnly));
                if (searchRecursively && foundSearchFile.Count > 0)
                {
                    return foundSearchFile;
                }

                var directories = Directory.GetDirectories(directory);
                foreach (var dir in directories)
                {
                    foundSearchFile.AddRange(GetCurrentDirectoryFiles(dir, filename, searchRecursively));
                }
            }
            catch (UnauthorizedAccessException uAEx)
            {
            }

            // On UnauthorizedAccessException the rest of that folder is skipped but matches
            // gathered so far are kept; other exceptions go to the caller.
            return foundSearchFile;
        }
        
        /// <summary>
        /// Inside this method the parameter Path hides System.IO.Path, so path helpers must be
        /// fully qualified here.
        /// </summary>
        public static bool LoadEmbeddedFile(string Path, Assembly assembly, string destination)
        {

            using (var stream = GetEmbeddedResourceStream(Path, assembly))
            {
                // A null stream writes nothing, yet the method still returns true; a failed write
                // is wrapped in a TisFileException that names the resource and destination.
                if (stream != null)
                {
                    try
                    {
                        stream.WriteFile(destination);
                    }
                    catch (Exception e)
                    {
                        throw new TisFileException("Writing Embedded Library: \"" + Path + "\", to location: " + destination, e);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// To embedded resource file
        /// </summary>
        public static Stream? GetEmbeddedResourceStream(string endsWithPath, Assembly assembly)
        {
            var names = assembly.GetManifestResourceNames();
            // The first resource name ending with the suffix wins, in the order
            // GetManifestResourceNames returns. For example, "a.dll" matches both "X.a.dll" and
            // "X.bba.dll", so the suffix should be specific enough to pick one resource.
            string embeddedResName = names.FirstOrDefault(resName => resName.EndsWith(endsWithPath))!;

            // FirstOrDefault yields null when nothing matches, which this check turns into a
            // TisResourceException.
            if (string.IsNullOrWhiteSpace(embeddedResName))
            {
                throw new TisResourceException($"{ZStatus.RepositoryPath}{endsWithPath} resource not found in assembly");
            }

            // The log line is written before the stream is opened, so it appears even when opening
            // the stream gives no data.
            IronSoftware.Logger.Log($"Writing {ZStatus.RepositoryPath}{endsWithPath} in Namespace: {assembly.FullName}", ConsoleColor.Green);

            return assembly.GetManifestResourceStream(embeddedResName);
        }
    }
}
