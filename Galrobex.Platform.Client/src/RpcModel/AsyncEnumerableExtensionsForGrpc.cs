/*
 * Adapts an IAsyncEnumerable to the gRPC IAsyncStreamReader interface so that an async sequence
 * can be read like a gRPC stream. The extension wraps the source in a private reader. That reader
 * takes the enumerator once, at construction, and forwards MoveNext and Current to it.
 */
using Grpc.Core;

namespace Galrobex.Platform.RpcModel
{
	/// <summary>
	/// Provides extension methods for converting <see cref="IAsyncEnumerable{T}"/>.
	/// </summary>
	public static class AsyncEnumerableExtensionsForGrpc
	{
		/// <summary>
		/// Converts an <see cref="IAsyncEnumerable{T}"/> to an <see cref="IAsyncStreamReader{T}"/>.
		/// </summary>
		/// <typeparam name="T">The type of elements in the stream.</typeparam>
		/// <param name="source">The source <see cref="IAsyncEnumerable{T}"/>.</param>
		/// <param name="cancellationToken">A cancellation token to cancel the asynchronous operation.</param>
		/// <returns>An <see cref="IAsyncStreamReader{T}"/> representing the converted stream.</returns>
		public static IAsyncStreamReader<T> ToAsyncStreamReader<T>(this IAsyncEnumerable<T> source, CancellationToken cancellationToken = default)
		{
			return new AsyncEnumerableStreamReader<T>(source, cancellationToken);
		}

		/// <summary>
		/// An asynchronous enumerable stream reader that reads elements from an asynchronous enumerable source.
		/// </summary>
		/// <typeparam name="T">The type of elements in the stream.</typeparam>
		private sealed class AsyncEnumerableStreamReader<T> : IAsyncStreamReader<T>
		{
			private readonly IAsyncEnumerator<T> enumerator;

			public AsyncEnumerableStreamReader(IAsyncEnumerable<T> source, CancellationToken cancellationToken)
			{
				// Created once with the conversion-time token, so the source is read in a single
				// pass.
				enumerator = source.GetAsyncEnumerator(cancellationToken);
			}

			public T Current => enumerator.Current;

			public async Task<Boolean> MoveNext(CancellationToken cancellationToken)
			{
				// Only the token captured at conversion reaches the enumerator; this method's
				// cancellationToken is not used.
				return await enumerator.MoveNextAsync();
			}
		}
	}
}
