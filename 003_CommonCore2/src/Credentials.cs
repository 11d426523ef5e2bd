/*
 * Stores one task's username and password in a JSON file under the machine-wide application data
 * folder, with both values AES-encrypted under a key taken from a Guid. Save serializes only the
 * two ciphertext strings and the key, while the plaintext and the task name stay in memory. Load
 * reads the file back and decrypts it. Set encryptionKey before Save; Load restores it from the
 * file.
 */
using System;
using System.IO;
using System.Security.Cryptography;

using Newtonsoft.Json;


namespace CommonCore2
{
	/// <summary>
	/// Shape of the stored JSON. Load deserializes into this base type, so the stored ciphertext
	/// lands in its plain auto-properties.
	/// </summary>
	public class PublicCredentials
	{
		public virtual string EncryptedUsername { get; set; }
		public virtual string EncryptedPassword { get; set; }
		public Guid encryptionKey { get; set; }

		public PublicCredentials()
        {

        }
	}

	public class Credentials : PublicCredentials
	{
		public Credentials(string taskname)
		{
			TaskName = taskname;
		}

		[JsonIgnore]
		private string RootFolder
		{
			// Builds <CommonApplicationData>\SAM\Tasks and creates it on first access, so every
			// store path points into an existing folder.
			get
			{
				var CR = @"SAM\Tasks";
				string appData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				string folderPath = Path.Combine(appData, CR);

				if (!Directory.Exists(folderPath))
				{
					Directory.CreateDirectory(folderPath);
				}
				return folderPath;
			}
		}

		[JsonIgnore]
		private string encryptedUsername { get; set; }//excluded with JsonIgnore
		[JsonIgnore]
		private string encryptedPassword { get; set; }//excluded with JsonIgnore
		/// <summary>
		/// These getters encrypt the current plaintext on each read, so Save writes ciphertext of
		/// username and password. The setters only fill the private fields.
		/// </summary>
		public override string EncryptedUsername { get => Encrypt(username); set => encryptedUsername = value; }
		public override string EncryptedPassword { get => Encrypt(password); set => encryptedPassword = value; }
		[JsonIgnore]
		public string username { get; set; }
		[JsonIgnore]
		public string password { get; set; }
		[JsonIgnore]
		public string TaskName { get; set; }


		/// <summary>
		/// For TaskName "Nightly" this gives &lt;CommonApplicationData&gt;\SAM\Tasks\Nightly.enc.
		/// </summary>
		private string GetStoreLocation()
		{
			return Path.Combine(RootFolder, TaskName + ".enc");
		}

		[JsonIgnore]
		public bool Exist
		{
			get
			{
				return File.Exists(GetStoreLocation());
			}
		}

		public void Save()
		{
			var OStore = GetStoreLocation();
			string ss = JsonConvert.SerializeObject(this, Formatting.Indented);
			File.WriteAllText(OStore, ss);
		}

		public void Load()
		{
			var OStore = GetStoreLocation();
			if (File.Exists(OStore))
			{
				// The file is read as the base type because the getters overridden here would
				// re-encrypt rather than return what was stored. DecryptData throws if either
				// field is missing from the file.
				var obj = JsonConvert.DeserializeObject<PublicCredentials>(File.ReadAllText(OStore));
				encryptedPassword = obj.EncryptedPassword;
				encryptedUsername = obj.EncryptedUsername;
				encryptionKey = obj.encryptionKey;
				TaskName = Path.GetFileNameWithoutExtension(OStore);
				username = DecryptData(encryptedUsername);
				password = DecryptData(encryptedPassword);
			}
		}


		private string DecryptData(string encryptedData)
		{
			using (var aes = Aes.Create())
			{
				// Guid.ToByteArray gives 16 bytes, so this is AES-128. Encrypt uses the same key
				// and fixed IV, which lets the two round-trip.
				aes.Key = encryptionKey.ToByteArray();
				aes.IV = new byte[16];

				var decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

				using (var ms = new MemoryStream(Convert.FromBase64String(encryptedData)))
				using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
				using (var sr = new StreamReader(cs))
				{
					return sr.ReadToEnd();
				}
			}
		}


		private string Encrypt(string data)
		{
			using (var aes = Aes.Create())
			{
				aes.Key = encryptionKey.ToByteArray();
				aes.IV = new byte[16];

				var encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

				using (var ms = new MemoryStream())
				using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
				{
					// Disposing the writer flushes it and finalizes the CryptoStream, writing the
					// last padded block; ToArray still works on the closed MemoryStream. A null
					// value writes nothing and so comes back as an empty string.
					using (var sw = new StreamWriter(cs))
					{
						sw.Write(data);
					}

					return Convert.ToBase64String(ms.ToArray());
				}
			}
		}
	}
}
