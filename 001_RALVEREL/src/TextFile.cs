/*
 * Writes, reads, moves and deletes one text file at Path with a chosen Encoding, reporting Done,
 * Failed or Pass. An instance made with the parameterless constructor buffers writes in a queue
 * until Initialize gives it a path, then replays them in order. One lock serializes the queue,
 * Path reads and the synchronous file calls; the async methods hold it only to read Path.
 * Exceptions are logged through Debug.LogException and returned as Failed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using UnityEngine;
using System.IO;

namespace RALVEREL
{
    public class TextFile
    {
        private enum MemTextType
        {
            Line,
            AllText
        }
        
        public string Path;
        
        private System.Text.Encoding Encoding;
        
        /// <summary>
        /// False until a path is set. While false, writes are queued, and reads, Exists, Delete and
        /// MoveTo return Pass or false.
        /// </summary>
        private bool _initialized;

        private object _lock = new object();
        
        /// <summary>
        /// Writes made before initialization, kept in call order.
        /// </summary>
        private Queue<MemText> _memTextQueue = new Queue<MemText>();
        
        public TextFile()
        {
            _initialized = false;
        }

        /// <summary>
        /// Throws ArgumentException for a null, empty or whitespace path. The queue is empty here,
        /// so nothing needs replaying.
        /// </summary>
        public TextFile(string path, System.Text.Encoding encoding)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException();
            }
            
            Path = path;
            Encoding = encoding;
            _initialized = true;
        }

        public void Initialize(string path, System.Text.Encoding encoding)
        {
            // A second call is ignored, so the path cannot be changed once set.
            if (_initialized) return;
            
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException();
            }

            Path = path;
            Encoding = encoding;
            _initialized = true;
            
            // Replays writes buffered before this point, now that Path and Encoding are known.
            WriteAllMemorized();
        }

        /// <summary>
        /// Drains the queue in FIFO order: a Line entry is appended with a newline, and an AllText
        /// entry replaces the whole file. Example: queued Line "a", AllText "b", Line "c" leave the
        /// file holding "bc" and a newline, since AllText adds no line break. On the first
        /// exception it logs and stops; that entry is already dequeued and the rest stay queued.
        /// </summary>
        private void WriteAllMemorized()
        {
            MemText memText;
            
            lock (_lock)
            {
                while (_memTextQueue.Count > 0)
                {
                    try
                    {
                        if (_memTextQueue.TryDequeue(out memText) == false) break;
                            
                        switch (memText.Type)
                        {
                            case MemTextType.Line:
                            {
                                using (FileStream stream = new FileStream(Path, FileMode.Append, FileAccess.Write))
                                using (StreamWriter writer = new StreamWriter(stream, Encoding))
                                {
                                    writer.WriteLine(memText.Text);
                                }
                            }
                            break;
                            
                            case MemTextType.AllText:
                            {
                                File.WriteAllText(Path, memText.Text, Encoding);
                            } 
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                        
                        return;
                    }
                }
            }
        }

        // 별도의 스레드는 가능하면 사용하지 않는 방향으로 한다
        public Result WriteLine(string line)
        {
            // Whitespace-only lines are skipped with Pass. Before initialization the line is
            // queued and Done is returned, though nothing is on disk yet. Otherwise the file is
            // opened in append mode, created if absent, and closed after the one line.
            if (string.IsNullOrWhiteSpace(line)) return Result.Pass;
            
            lock (_lock) // 파일 읽기 및 쓰기에는 락을 움 다른 스레드에서 사용할 수 있음
            {
                if (!_initialized)
                {
                    _memTextQueue.Enqueue(new MemText(MemTextType.Line, line));
                    return Result.Done;
                }
                
                try
                {
                    using (FileStream stream = new FileStream(Path, FileMode.Append, FileAccess.Write))
                    using (StreamWriter writer = new StreamWriter(stream, Encoding))
                    {
                        writer.WriteLine(line);
                    }

                    return Result.Done;
                }
                catch (Exception e)
                {
                    Debug.LogException(e);

                    return Result.Failed;
                }
            }
        }

        /// <summary>
        /// Pairs a Result with the text read; Content is the empty string for Pass and Failed.
        /// </summary>
        public class AsyncResultRead
        {
            public readonly Result Result;
            public readonly string Content;

            public AsyncResultRead(Result result, string content)
            {
                Result = result;
                Content = content;
            }
        }
        
        /// <summary>
        /// Replaces the whole file with content. Blank content returns Pass; before initialization
        /// it is queued as an AllText entry and Done is returned. Only the Path read is locked,
        /// because an await cannot appear inside a lock block.
        /// </summary>
        public async UniTask<Result> WriteAllAsync(string content)
        {
            if (string.IsNullOrWhiteSpace(content))
            {
                return Result.Pass;
            }
            
            if (!_initialized)
            {
                _memTextQueue.Enqueue(new MemText(MemTextType.AllText, content));
                return Result.Done;
            }

            string path = string.Empty;
            
            lock (_lock)
            {
                path = Path;
            }
            
            try
            {
                Task task = File.WriteAllTextAsync(path, content, Encoding);
                
                await task;
                
                return task.IsCompleted ? Result.Done : Result.Failed;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                
                return Result.Failed;
            }
        }

        /// <summary>
        /// Overwrites the file with an empty string, leaving it empty and creating it if absent.
        /// </summary>
        public async UniTask<Result> CleanAsync()
        {
            string path = string.Empty;
            
            lock (_lock)
            {
                path = Path;
            }
            
            try
            {
                Task task = File.WriteAllTextAsync(path, string.Empty);
                
                await task;
                
                return task.IsCompleted ? Result.Done : Result.Failed;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                
                return Result.Failed;
            }
        }

        /// <summary>
        /// Returns Pass with empty content when not initialized or when the file is missing.
        /// Otherwise it returns the whole file decoded with Encoding, or Failed if reading throws.
        /// </summary>
        public async UniTask<AsyncResultRead> ReadAllAsync()
        {
            if (!_initialized)
            {
                return new AsyncResultRead(Result.Pass, string.Empty);
            }
            
            string path = string.Empty;
            
            lock (_lock)
            {
                path = Path;
            }
            
            if (!File.Exists(path))
            {
                return new AsyncResultRead(Result.Pass, string.Empty);
            }
            
            try
            {
                Task<string> task = File.ReadAllTextAsync(path, Encoding);
                
                string content = await task;
                
                return task.IsCompleted ? new AsyncResultRead(Result.Done, content) : new AsyncResultRead(Result.Failed, string.Empty);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                
                return new AsyncResultRead(Result.Failed, string.Empty);
            }
        }

        public bool Exists()
        {
            if (!_initialized) return false;

            lock (_lock)
            {
                return File.Exists(Path);    
            }
        }

        /// <summary>
        /// Done means the operation happened or was queued. Failed means an exception was logged or
        /// a check afterwards failed. Pass means there was nothing to do, such as blank input, no
        /// path yet or no file.
        /// </summary>
        public enum Result
        {
            Done,
            Failed,
            Pass
        }
        
        public Result Delete()
        {
            if (!_initialized) return Result.Pass;
            
            lock (_lock)
            {
                if (!File.Exists(Path)) return Result.Pass;
                
                try
                {
                    File.Delete(Path);

                    return Result.Done;
                }
                catch (Exception e)
                {
                    Debug.LogException(e);

                    return Result.Failed;
                }
            }
        }

        /// <summary>
        /// Returns Done only if a file exists at pathTo afterwards. File.Move throws when pathTo
        /// already exists, which gives Failed. Path is left unchanged.
        /// </summary>
        public Result MoveTo(string pathTo)
        {
            if (!_initialized) return Result.Pass;

            lock (_lock)
            {
                if (!File.Exists(Path)) return Result.Pass;
                
                try
                {
                    File.Move(Path, pathTo);

                    return File.Exists(pathTo) ? Result.Done : Result.Failed;
                }
                catch (Exception e)
                {
                    Debug.LogException(e);

                    return Result.Failed;
                }
            }
        }

        /// <summary>
        /// Standalone append that uses no instance, lock or queue; failures are logged and
        /// otherwise ignored.
        /// </summary>
        public static void WriteLine(string path, string line, System.Text.Encoding encoding)
        {
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Append, FileAccess.Write))
                using (StreamWriter writer = new StreamWriter(stream, encoding))
                {
                    writer.WriteLine(line);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
        
        /// <summary>
        /// One buffered write, holding its kind and text, replayed by WriteAllMemorized.
        /// </summary>
        private struct MemText
        {
            public readonly MemTextType Type; 
            public string Text;
            
            public MemText(MemTextType type, string text)
            {
                Type = type;
                Text = text;
            }
        }
    }
}
