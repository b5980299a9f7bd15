/*
 * Stores and loads text in the application's isolated storage and converts objects to and from
 * JSON with DataContractJsonSerializer. The pieces can be combined: ObjectToString output saved by
 * WriteStrToFile, then the first line read back by GetStrFromFile and passed to StringToObject.
 * Failures are mostly reported by return value rather than by throwing: an empty string, false or
 * default(T).
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Text;
using System.Runtime.Serialization.Json;

namespace RenriRen
{
    /// <summary>
    /// 提供简单的 IsolatedStorageFile 操作帮助类。
    /// </summary>
    public class IsolatedStorageFileHelper
    {
        /// <summary>
        /// 从指定文件读取一行字符串。
        /// </summary>
        /// <param name="strFilePath">文件路径。</param>
        /// <returns></returns>
        public static string GetStrFromFile( string strFilePath )
        {
            try
            {
                IsolatedStorageFile isolateStoreFile = IsolatedStorageFile.GetUserStoreForApplication();
                // A missing file falls through to the empty-string return, as does any
                // IsolatedStorageException.
                if ( isolateStoreFile.FileExists( strFilePath ) )
                {
                    using ( IsolatedStorageFileStream fStream = new IsolatedStorageFileStream( strFilePath, FileMode.Open, isolateStoreFile ) )
                    {
                        StringBuilder strBuilder = new StringBuilder();
                        using ( StreamReader reader = new StreamReader( fStream ) )
                        {
                            // Only the first line is read; for an empty file ReadLine gives null,
                            // which Append ignores, so "" is returned.
                            strBuilder.Append( reader.ReadLine() );
                        }

                        fStream.Close(); 
                        isolateStoreFile.Dispose();
                        
                        return strBuilder.ToString();
                    }
                }
            }
            catch ( IsolatedStorageException )
            {

            }
            return "";

        }



        public static bool WriteStrToFile( string strFilePath, string strFileBuffer, FileMode filemode )
        {
            IsolatedStorageFile isolateStoreFile = IsolatedStorageFile.GetUserStoreForApplication();
            try
            {
                // The "data" folder is created and any existing file at the path is deleted. The
                // write therefore starts a new file instead of extending the old one, even with
                // FileMode.Append. Exceptions in this step are swallowed and the write is still
                // attempted.
                isolateStoreFile.CreateDirectory( "data" );

                if( isolateStoreFile.FileExists( strFilePath ) )
                {
                    isolateStoreFile.DeleteFile( strFilePath );
                }
            }
            catch
            {

            }

            try
            {
                IsolatedStorageFileStream fs = isolateStoreFile.OpenFile( strFilePath, filemode, FileAccess.Write );
                // Text is written as UTF-8, matching the StreamReader default used when reading
                // back.
                byte[] fileData = Encoding.UTF8.GetBytes( strFileBuffer );
                fs.Write( fileData, 0, fileData.Length );          
                 
                fs.Close();
                return true;
            }
            catch ( IsolatedStorageException )
            {

            }
            // False is returned only for IsolatedStorageException; other exceptions reach the
            // caller.
            return false;
        }

        /// <summary>
        /// 将类的对象转换为Json字符串
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string ObjectToString<T>(T t)
        {
            var stream = new MemoryStream();
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            serializer.WriteObject(stream, t);
            // ToArray collects the serialized bytes, which are then decoded as UTF-8 into the JSON
            // string.
            byte[] dataBytes = stream.ToArray();
            stream.Close();
            return Encoding.UTF8.GetString(dataBytes, 0, dataBytes.Length);
        }

        /// <summary>  
        /// 反序列化JSON  
        /// </summary>  
        /// <typeparam name="T">对象类型</typeparam>  
        /// <param name="szJson">序列化的JSON字符串</param>  
        /// <returns>反序列化的值</returns>  
        public static T StringToObject<T>(string szJson)
        {
            try
            {
                using ( MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(szJson)) )
                {
                    DataContractJsonSerializer dcj = new DataContractJsonSerializer(typeof(T));//这里创建反序列化对象  
                    return (T)dcj.ReadObject(ms);
                }
            }
            catch
            {
            }

            // Any failure, such as malformed JSON, yields default(T): null for reference types,
            // zero for numeric types.
            return default(T);//出错的时候，返回类型的默认值  
        }
    }
}
