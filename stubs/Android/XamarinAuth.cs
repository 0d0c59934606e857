// Stand-in for Xamarin.Auth (Android): accounts kept per service in the file
// <data folder>/files/Xamarin.Social.Accounts of the stand-in device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;

namespace Xamarin.Auth
{
	/// <summary>
	/// Xamarin.Auth's Account also carries a Cookies container; this stub keeps only the user name
	/// and the properties.
	/// </summary>
	public class Account
	{
		public virtual string Username { get; set; }
		public virtual Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
	}

	public abstract class AccountStore
	{
		/// <summary>
		/// Xamarin.Auth on Android keeps this file as a password-protected Java KeyStore, while
		/// this stub writes it as plain XML with one account element per alias.
		/// </summary>
		public static AccountStore Create(Context context) =>
			new FileAccountStore(Path.Combine(context.Device.DataFolder, "files", "Xamarin.Social.Accounts"));

		public abstract void Save(Account account, string serviceId);
		public abstract IEnumerable<Account> FindAccountsForService(string serviceId);
	}

	// Each account is stored under the alias "<username>-<serviceId>"; saves are written at once.
	sealed class FileAccountStore : AccountStore
	{
		static readonly object Gate = new object();
		readonly string _file;

		internal FileAccountStore(string file) { _file = file; }

		public override void Save(Account account, string serviceId)
		{
			var alias = account.Username + "-" + serviceId;
			lock (Gate)
			{
				var store = Load();
				store.Root.Elements("account").Where(e => (string)e.Attribute("alias") == alias).Remove();
				store.Root.Add(new XElement("account", new XAttribute("alias", alias), new XAttribute("username", account.Username),
					account.Properties.Select(p => new XElement("property", new XAttribute("name", p.Key), p.Value))));
				Directory.CreateDirectory(Path.GetDirectoryName(_file));
				store.Save(_file);
			}
		}

		// Sorted by Username.
		public override IEnumerable<Account> FindAccountsForService(string serviceId)
		{
			lock (Gate)
				return Load().Root.Elements("account")
					.Where(e => ((string)e.Attribute("alias")).EndsWith("-" + serviceId, StringComparison.Ordinal))
					.Select(e =>
					{
						var account = new Account { Username = (string)e.Attribute("username") };
						foreach (var p in e.Elements("property")) account.Properties[(string)p.Attribute("name")] = p.Value;
						return account;
					})
					.OrderBy(a => a.Username, StringComparer.Ordinal).ToList();
		}

		XDocument Load() => File.Exists(_file) ? XDocument.Load(_file) : new XDocument(new XElement("accounts"));
	}
}
