public class Profile
{
	public	int	rating = 0;
}
