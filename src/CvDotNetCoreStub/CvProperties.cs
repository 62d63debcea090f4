using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CvDotNetCoreStub
{
	/// <summary>
	/// This class represents a property-file object in linux OS with an additional features:
	/// 1) it will auto refersh ever 30 second to look for updated version
	/// 2) It support thread locking, so can be use more than one thread.
	/// </summary>
	public class CvProperties
	{
		private string separator;
		
		private Dictionary<string, string> properties;
		
		/// <summary>
		/// Current file used
		/// </summary>
		private string filename;

		/// <summary>
		/// Constructor loads an .Net property file with values of pattern "key,value" with key and 
		/// value pair being seperated by seperator
		/// </summary>
		/// <param name="file"> the designated property file including the complete path </param>
		/// <param name="separator"> the separator between key and value</param>
		public CvProperties(string file, string separator = " ")
		{
			this.separator = separator;
			// Loading a missing file creates it empty, so construction never fails on a missing
			// file. The load counts as the first refresh.
			reload(file);
			_lastRefreshTime = DateTime.Now;
		}

		/// <summary>
		/// Retrieves the value corresponding to specific key from the property file loaded. The default value is returned if there is no existing value.
		/// 
		/// Usage : 
		/// CvProperties prop = new CvProperties("chamber.properties");
		/// </summary>
		/// <param name="field"> </param>
		/// <param name="defValue"> </param>
		/// <returns> current value, if none exists, returns the default value passed
		///  </returns>
		public string GetValue(string field, string defValue)
		{
			// A reload can replace the dictionary at most every 30 seconds; values set but not
			// saved are lost when that happens.
			reload();
			// A stored null and a missing key both yield defValue.
			return GetValue(field) != null ? GetValue(field) : defValue;
		}

		/// <summary>
		/// Retrieves the value corresponding to specific key from the property file loaded
		/// </summary>
		/// <param name="field"> the key of the property </param>
		/// <returns> the value corresponds the the key, null if no corresponding value exists
		///  </returns>
		public string GetValue(string field)
		{
			reload();
			lock(_lock)
			{
				if (!properties.ContainsKey(field))
				{
					return null;
				}
				return properties[field];
			}
		}

		/// <summary>
		/// Sets the value for a specific key in the loaded property
		/// </summary>
		/// <param name="field"> the field </param>
		/// <param name="value"> the value </param>
		public void SetValue(string field, string value)
		{
			// Keys are compared without regard to case, so "Key" and "KEY" share one entry. A null
			// value throws on ToString.
			lock(_lock)
			{
				if (!properties.ContainsKey(field))
				{
					properties.Add(field, value.ToString());
				}
				else
				{
					properties[field] = value.ToString();
				}
			}
		}

		/// <summary>
		/// Save the any updated value back to the property file of use the default file
		/// </summary>
		/// <exception cref="Exception"> when the Property file cannot be loaded or updated
		///  </exception>
		public void Save()
		{
			Save(filename);
		}

		/// <summary>
		/// Save the any updated value back to a designated property file
		/// </summary>
		/// <param name="filename"> the property file </param>
		/// <exception cref="Exception"> when the specified property file cannot be loaded or updated
		///  </exception>
		public void Save(string filename)
		{
			this.filename = filename;

			if (!File.Exists(filename))
			{
				// FileMode.Create below truncates or creates the file anyway.
				File.Create(filename).Dispose();
			}

			StreamWriter sw = new StreamWriter(new FileStream(filename, FileMode.Create, FileAccess.Write));
			// Keys are copied to an array before iterating. Entries whose value is empty or
			// whitespace are not written, so they disappear after the reload below.
			try
			{
				lock(_lock)
				{
					foreach (string key in properties.Keys.ToArray())
					{
						if (!string.IsNullOrWhiteSpace(properties[key]))
						{
							sw.WriteLine(key + separator + properties[key]);
						}
					}
				}
			}
			finally
			{
				sw.Close();
			}
			// Subject to the 30-second throttle, so the reload may be skipped and the in-memory
			// values kept.
			this.reload();
		}

		/// <summary>
		/// If the file is reopened, this method make sure that avoid expensive load again
		/// </summary>
		public void reload()
		{
			// Double-checked throttle: the outer test avoids taking the lock, and the inner test
			// keeps a second waiting thread from loading again. GetValue, SetValue, Save and the
			// load itself take the same lock.
			if ((DateTime.Now - _lastRefreshTime).TotalMilliseconds >= _refreshTimeInterval)
			{
				lock(_lock)
				{
					if ((DateTime.Now - _lastRefreshTime).TotalMilliseconds >= _refreshTimeInterval)
					{
						reload(filename);
						_lastRefreshTime = DateTime.Now;
					}
				}
			}
		}

		/// <summary>
		/// Reloads (or loads) a designated property file. All existing properties will be lost (if any)
		/// </summary>
		/// <param name="filename"> the designated property file
		///  </param>
		/// <exception cref="Exception"> when the designated property file doesn't exits or couldn't be loaded
		///  </exception>
		public void reload(string filename)
		{
			lock(_lock)
			{
				this.filename = filename;

				// A fresh case-insensitive dictionary drops every previous value before the file is
				// read.
				properties = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

				if (File.Exists(filename))
				{
					loadFromFile(filename);
				}
				else
				{
					File.Create(filename).Dispose();
				}
			}
		}

		private void loadFromFile(string file)
		{
			foreach (string line in File.ReadAllLines(file))
			{
				// Check for comment lines or blank lines
				if (!string.IsNullOrEmpty(line) && !line.StartsWith(";") && !line.StartsWith("#") && !line.StartsWith("'") && !line.StartsWith(header))
				{
					// We have a property, parse it
					int sepLoc = line.IndexOf(separator);
					// Lines without the separator are ignored.
					if (sepLoc < 0)
					{
						continue;
					}
					// The key is the text before the first separator; the value follows it.
					string key = line.Substring(0, sepLoc).Trim();
					// Check for an inline comment
					int commentLoc = line.IndexOf(";", sepLoc + separator.Length);
					if (commentLoc < 0)
					{
						commentLoc = line.IndexOf("#", sepLoc + separator.Length);
					}
					string val;
					if (commentLoc < 0)
					{
						// No inline comment
						val = line.Substring(sepLoc + separator.Length).Trim();
					}
					else
					{
						// With inline comment
						val = line.Substring(sepLoc + separator.Length, commentLoc - sepLoc - separator.Length).Trim();
					}
					// Allow for values to be surrounded by quotes and not have the quotes be part of the value
					// A lone quote character is kept as the value.
					if (val.Length >= 2 && ((val.StartsWith("\"") && val.EndsWith("\"")) || (val.StartsWith("'") && val.EndsWith("'"))))
					{
						val = val.Substring(1, val.Length - 2);
					}

					// Add to the properties collection
					try
					{
						// Duplicate keys throw here and are swallowed, so the first occurrence
						// wins.
						properties.Add(key, val);
					}
					catch 
					{ }
				}
			}
		}
		
		private object _lock = new object();
		
		private DateTime _lastRefreshTime;
		
		/// <summary>
		/// 30000 ms gives a refresh at most every 30 seconds.
		/// </summary>
		private const int _refreshTimeInterval = 30000; // in milliseconds

		// another key / value comment separator other wise loading legacy property file will fail
		private static string header = ".cv.filler";
	}
}
