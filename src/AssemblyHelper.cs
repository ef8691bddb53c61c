/*
 * Finds a file by name across a fixed series of places, and copies either that file or an embedded
 * manifest resource to an output path. ClosestWorkingDirectoryTo first accepts the path as given.
 * It then searches recursively under the given directory, the current directory, the application
 * base directory and the executing assembly's directory (by CodeBase, then by Location), returning
 * the full path of the first hit. Failing those, it walks up from the base directory looking for a
 * folder with a project file. A match there is copied into the base directory and looked up once
 * more. Both ExtractEmbeddedResource overloads hand an open stream to WriteFromMemoryStream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Iron.WebScraper.Extensions
{
    internal class AssemblyHelper
    {
        /// <summary>
        /// A failed copy returns false. The lookup on the next lines sits outside the try, though,
        /// so a FileNotFoundException from the search reaches the caller.
        /// </summary>
        public static bool ExtractEmbeddedResource(string assemblyName, string outputPath)
        {
            // Passing true lets the lookup copy a match found in the project tree into the base
            // directory.
            const bool allowDirectorySearch = true;

            string sourcePath = ClosestWorkingDirectoryTo(assemblyName, allowDirectorySearch);

            try
            {
                using var inputFile = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
                inputFile.WriteFromMemoryStream(outputPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal static string ClosestWorkingDirectoryTo(string assemblyName, bool allowDirectorySearch = true)
        {
            string filename = Path.GetFileName(assemblyName);

            // An existing path, absolute or relative to the current directory, skips every search
            // below.
            if (File.Exists(assemblyName))
            {
                return assemblyName;
            }

            // try honoring directory if explicitly set
            try
            {
                string? providedDirectory = Path.GetDirectoryName(assemblyName);

                // A bare name such as "a.dll" has an empty directory part, so "." is used and the
                // current directory is searched here.
                providedDirectory = String.IsNullOrWhiteSpace(providedDirectory) ? "." : providedDirectory;

                if (providedDirectory != null && Directory.Exists(Path.GetFullPath(providedDirectory)))
                {
                    IEnumerable<string> filesInLocalDir = EnumerateFilesFromGivenDirectory(Path.GetFullPath(providedDirectory), filename);
                    if (filesInLocalDir.Count() > 0)
                    {
                        // With stopWhenFound, a hit in the top folder is returned before any
                        // subfolder is read. Otherwise the first hit follows the order of
                        // Directory.GetDirectories.
                        return filesInLocalDir.Select(Path.GetFullPath).First();
                    }
                }
            }
            catch
            {
                // directory does not exist, ignore and continue
            }

            // Attempts to find the closest working directory via various means
            try
            {
                var workingDirectory = Directory.GetCurrentDirectory();
                if (workingDirectory is not null && Directory.Exists(Path.GetFullPath(workingDirectory)))
                {
                    IEnumerable<string> filesInWorkingDir = EnumerateFilesFromGivenDirectory(Path.GetFullPath(workingDirectory), filename);
                    if (filesInWorkingDir.Count() > 0)
                    {
                        return filesInWorkingDir.Select(Path.GetFullPath).First();
                    }
                }
            }
            catch
            {
                // directory does not exist, ignore and continue
            }

            try
            {
                var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                if (baseDirectory is not null && Directory.Exists(Path.GetFullPath(baseDirectory)))
                {
                    IEnumerable<string> filesInBaseDir = EnumerateFilesFromGivenDirectory(Path.GetFullPath(baseDirectory), filename);
                    if (filesInBaseDir.Count() > 0)
                    {
                        return filesInBaseDir.Select(Path.GetFullPath).First();
                    }
                }
            }
            catch
            {
                // directory does not exist, ignore and continue
            }

            try
            {
                // CodeBase is URI-style text. If it does not resolve to an existing directory, or
                // path handling throws, this step is skipped and the Location step below is tried.
                var assemblyDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                if (assemblyDirectory is not null && Directory.Exists(Path.GetFullPath(assemblyDirectory)))
                {
                    IEnumerable<string> filesInAssemblyDir = EnumerateFilesFromGivenDirectory(Path.GetFullPath(assemblyDirectory), filename);
                    if (filesInAssemblyDir.Count() > 0)
                    {
                        return filesInAssemblyDir.Select(Path.GetFullPath).First();
                    }
                }
            }
            catch
            {
                // directory does not exist, ignore and continue
            }

            try
            {
                var assemblyDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (assemblyDirectory is not null && Directory.Exists(Path.GetFullPath(assemblyDirectory)))
                {
                    IEnumerable<string> filesInAssemblyDir = EnumerateFilesFromGivenDirectory(Path.GetFullPath(assemblyDirectory), filename);
                    if (filesInAssemblyDir.Count() > 0)
                    {
                        return filesInAssemblyDir.Select(Path.GetFullPath).First();
                    }
                }
            }
            catch
            {
                // directory does not exist, ignore and continue
            }



            DirectoryInfo? baseDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            try
            {
                if (baseDir is not null)
                {
                    // Checks the base directory and at most four of its parents, stopping early at
                    // the file-system root.
                    for (int directoryDepth = 0; directoryDepth < 5; directoryDepth++)
                    {
                        // The pattern "*.?sproj" matches any extension with one character before
                        // "sproj", such as .csproj or .fsproj, marking a project folder.
                        if (baseDir.EnumerateFiles("*.?sproj").Count() > 0)
                        {
                            IEnumerable<string> filesInBaseDir = EnumerateFilesFromGivenDirectory(baseDir.FullName, filename);
                            if (filesInBaseDir.Count() > 0)
                            {
                                if (allowDirectorySearch)
                                {
                                    // copy the dependent dlls to assist with future searches, this may stop the need to search in deeper directories (as shown below)
                                    try
                                    {
                                        // The file is copied without overwrite. A failed copy
                                        // falls through to the throw below.
                                        File.Copy(filesInBaseDir.First(), Path.Combine(Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory), filename));
                                        // The recursive call passes false, so at most one copy is
                                        // attempted. The second pass should find the copy through
                                        // the base-directory step.
                                        return ClosestWorkingDirectoryTo(assemblyName, false);
                                    }
                                    catch
                                    {
                                        // Ignore, as we will just throw as the assembly cannot be found.
                                    }
                                }

                                // Thrown inside the try, this is caught below and rethrown because
                                // its FileName equals filename.
                                throw new FileNotFoundException($"'{filename}' was found in the project tree, rather than the bin. Please copy '{filename}' with all dependents into the current working directory: ", filename);
                            }
                        }

                        baseDir = baseDir.Parent;
                        if (baseDir is null)
                        {
                            break;
                        }
                    }
                }
            }
            catch (FileNotFoundException innerException)
            {
                // A FileNotFoundException naming a different file is swallowed, and control
                // reaches the final throw.
                if (innerException.FileName == filename)
                {
                    throw innerException;
                }
            }

            throw new FileNotFoundException($"'{filename}' not found in any of the following locations: ", filename);
        }

        /// <summary>
        /// Searches depth-first. With stopWhenFound, a folder holding the file is not descended
        /// into, but every sibling subtree is still searched. An access error drops the rest of
        /// that folder's results and keeps what was already collected.
        /// </summary>
        private static IEnumerable<string> EnumerateFilesFromGivenDirectory(string directory, string filename, bool stopWhenFound = true)
        {
            List<string> foundFileNames = new();
            try
            {
                foundFileNames.AddRange(Directory.GetFiles(directory, filename, SearchOption.TopDirectoryOnly));
                if (stopWhenFound && foundFileNames.Count > 0)
                {
                    return foundFileNames;
                }

                string[] subdirs = Directory.GetDirectories(directory);
                foreach (string subdir in subdirs)
                {
                    foundFileNames.AddRange(EnumerateFilesFromGivenDirectory(subdir, filename, stopWhenFound));
                }
            }
            catch (UnauthorizedAccessException)
            {

            }

            return foundFileNames;
        }

        /// <summary>
        /// Returns true even when the stream is null. A missing resource throws
        /// EmbeddedResourceNotFoundException from the lookup, and a failed write is wrapped with
        /// the file name and output directory.
        /// </summary>
        public static bool ExtractEmbeddedResource(string filename, Assembly assembly, string outputDir)
        {
            using Stream? inputStream = GetStreamFromEmbeddedResource(filename, assembly);
            if (inputStream is not null)
            {
                try
                {
                    inputStream.WriteFromMemoryStream(outputDir);
                }
                catch (Exception ex)
                {
                    throw new EmbeddedResourceNotExtractedCorrectlyException($"{filename} could not be extracted from the current assembly to {outputDir}", ex);
                }
            }
            return true;
        }

        public static Stream? GetStreamFromEmbeddedResource(string filename, Assembly assembly)
        {
            string[] resources = assembly.GetManifestResourceNames();
            // Matches by suffix and takes the first name in manifest order, so "x.json" matches
            // both "Assets.x.json" and "Assets.a.x.json".
            var resourceName = resources.FirstOrDefault(resource => resource.EndsWith(filename));

            if (string.IsNullOrWhiteSpace(resourceName))
            {
                throw new EmbeddedResourceNotFoundException($"Unable to find resource: {filename}");
            }
            IronSoftware.Logger.Log($"Copying static files v{filename} from {assembly.FullName}", ConsoleColor.DarkYellow);
            return assembly.GetManifestResourceStream(resourceName);
        }
    }
}
