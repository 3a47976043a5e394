/// <summary>
/// Holds one social friend. Create fills the platform name, picture URL and id, with gpId empty and
/// Level 1. SetUserInfo later overwrites gpId, level, both gift counts and Name from one server
/// JSON entry.
/// </summary>
public class SocialFriendInfo
{
	public static SocialFriendInfo Create(string name, string imageUrl, string uid)
	{
		return new SocialFriendInfo
		{
			SocialName = name,
			ImageUrl = imageUrl,
			Uid = uid,
			gpId = string.Empty,
			Level = 1
		};
	}

	public string ImageUrl { get; protected set; }

	public string SocialName { get; protected set; }

	public string Uid { get; protected set; }

	public string Name { get; protected set; }

	public string gpId { get; protected set; }

	public int Level { get; protected set; }

	public int SendGift { get; protected set; }

	public int ReceiveGift { get; protected set; }

	public void SetUserInfo(JsonValue json)
	{
		this.gpId = json.Get("gpId").GetString();
		this.Level = json.Get("level").GetInt();
		this.SendGift = json.Get("sentGift").GetInt();
		this.ReceiveGift = json.Get("receiveGift").GetInt();
		this.Name = json.Get("name").GetString();
	}
}
