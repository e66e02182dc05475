/*
 * Carries the token type and access token read from the token reply, which LoadTweets joins into
 * the Authorization header.
 */
using System.Net.Http;


namespace OnlineVideos.Control
{
	public class TwitterAuthenticationResponse
	{
		public string TokenType { get; set; }
		public string AccessToken { get; set; }
	}
}
