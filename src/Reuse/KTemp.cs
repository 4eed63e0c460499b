/*
 * Manages a folder under the system temp path, hands out numbered file names in it, and writes or
 * reads whole text files there. Disposing, or finalising if never disposed, deletes the folder and
 * everything in it unless Keep was called, and any error while deleting is ignored. The name
 * counter is static, so numbering continues across all instances in the process.
 */
using System;
using System.IO;

namespace Reuse
{
public class KTemp : IDisposable
{
    public KTemp()
    : this(".tmp")
    { }
    /// <summary>
    /// Each instance made without a folder name gets a folder of its own, named after the
    /// assembly, so disposing or finalising it deletes no folder that another still uses.
    /// Instances made with the same folder name share one directory, and disposing any of them
    /// deletes it with every file inside.
    /// </summary>
    public KTemp(string extension)
    : this(KAssembly.GetName() + "_" + Guid.NewGuid().ToString("N"), extension)
    { }
    private static int _counter = 0;
    string _extension;
    string _folder;
    bool keep = false;
    string _file = "";


    /// <summary>
    /// Defines folder name and extension, sets tempfile base name
    /// </summary>
    /// <param name="folderName"></param>
    /// <param name="extension"></param>
    public KTemp(string folderName, string extension)
    {
        _folder = Path.Combine(Path.GetTempPath(), folderName);
        _extension = extension;
        // CreateDirectory does nothing when the folder already exists, so reusing a name is
        // allowed.
        Directory.CreateDirectory(_folder);
    }

    /// <summary>
    /// keep after destroyed 
    /// </summary>
    public void Keep()
    {
        keep = true;
    }
    /// <summary>
    /// Writes to name file name
    /// </summary>
    /// <param name="file"></param>
    /// <param name="towrite"></param>
    public void Write(string file, string towrite)
    {

        // An empty name allocates a new numbered file. FileMode.Create truncates a file that
        // already exists.
        if (file == "")
            file = CreateTempFile();

        FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write);
        StreamWriter sw = new StreamWriter(fs);

        sw.Write(towrite);
        sw.Close();
        fs.Close();
    }

    /// <summary>
    /// Write to KTemp filename and return file name - assumed to be used directly afterwards
    /// </summary>
    /// <param name="towrite"></param>
    public string Write(string towrite)
    {
        // Passing the empty _file makes Write allocate a new file, which also sets _file, so the
        // returned name is the file just written.
        this.Write(_file, towrite);
        return _file;

    }

    /// <summary>
    /// Read
    /// </summary>
    /// <param name="file"></param>
    /// <returns></returns>
    public string Read(string file)
    {
        FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);
        StreamReader sr = new StreamReader(fs);

        string s = sr.ReadToEnd();
        sr.Close();
        fs.Close();

        return s;
    }

    /// <summary>
    /// Read from KTemp file
    /// </summary>
    /// <returns></returns>
    public string Read()
    {
       return this.Read(_file);
    }


    public string CreateTempFile()
    {
        return CreateTempFile(_extension);
    }
    public string CreateTempFile(string extension)
    {
        // The name is the counter followed by the extension, for example "0.tmp" then "1.tmp". The
        // extension must include its own dot.
        this._file = Path.Combine(_folder, _counter++ + extension);
        return this._file;
    }
    public void DeleteFolder(bool throwException)
    {
        try
        {
            if (!this.keep)
                Directory.Delete(_folder, true);
        }
        catch
        {
            if (throwException) throw;
        }
    }
    #region IDisposable Members
    public void Dispose()
    {
        // Deletion runs from both Dispose and the finaliser. Suppressing finalisation on Dispose
        // keeps it to a single attempt.
        GC.SuppressFinalize(this);
        DeleteFolder(false);
    }
    #endregion
    ~KTemp()
    {
        DeleteFolder(false);
    }
}
}
