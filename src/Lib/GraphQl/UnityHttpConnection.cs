using System;
using System.Net.Http;
using IZ.Core.Contexts;
using StrawberryShake;
using Veldetro.Core.Clients;

namespace Lib.GraphQl
{
	/// <summary>
	/// The GraphQL client's connection: posts each operation to the app's GraphQlUrl setting.
	/// </summary>
	public class UnityHttpConnection : HttpConnection
	{
		public UnityHttpConnection(IZContext context)
			: base(() => new HttpClient { BaseAddress = new Uri(((TuneClientAppSettings)context.App.Settings).GraphQlUrl) })
		{
		}
	}
}
