/*
 * Inserts people, roles, cast links, gallery images and social feeds straight into the device's
 * database after start, then walks the people screens that read them. Where a person appears, and
 * which screen a tap opens, depends on the app label. Under one label the cast is tab 4 of the
 * film detail. Under another it is tab 1 of a launched show detail and leads to a gallery, and
 * under the yoga label the people are asanas. Tests that need web content first build a Site from
 * address and body pairs, and the gallery and feed screens are checked against those fixed bodies.
 */
using System;
using System.IO;
using OnlineVideos.Data;
using OnlineVideos.Entities;
using Xunit;

namespace OnlineCourses.Tests
{
    // The family's people screens: a show's cast and a person's page, galleries, asanas, celebrities and their feeds.
    public class PeopleTests
    {
        [Fact]
        public void TheCastTabListsTheFilmsPeopleAndATapOpensTheirBiographyAndFilms()
        {
            using var phone = new FreshDevice();
            phone.Start(label: "Bollywood Cinema");
            // Rows are inserted after Start, once the installed database exists. CastRoles
            // supplies the role names shown beside each person, and ShowCast ties people to show
            // 1, the course that item Toprated 0 opens.
            using (var db = phone.Db())
                db.InsertAll(new object[] {
                    new CastRoles { RoleID = 1, Name = "Actor" }, new CastRoles { RoleID = 2, Name = "Director" },
                    new CastProfile { PersonID = 10, Name = "Amit Kumar", Description = "An actor born in Mumbai (1970)." },
                    new CastProfile { PersonID = 11, Name = "Priya Rao", Description = "A director." },
                    new ShowCast { ShowID = 1, PersonID = 10, RoleID = 1 }, new ShowCast { ShowID = 1, PersonID = 11, RoleID = 2 } });

            phone.Run("item Toprated 0");
            var screen = phone.Run("tab 4");
            Assert.Contains("-- tab activity: ShowCast", screen);
            // Each cast row shows the person's name and role name joined by a bar.
            Assert.Contains("row 0: Amit Kumar | Actor", screen);
            Assert.Contains("row 1: Priya Rao | Director", screen);

            screen = phone.Run("item recent 0");
            Assert.StartsWith("== CastDetail", screen);
            Assert.Contains("TextView #Title \"Amit Kumar\"", screen);
            // The parenthesised part of the description is dropped from the biography, which
            // leaves a space before the full stop.
            Assert.Contains("row 0: An actor born in Mumbai .", screen);
            // The person's second tab lists the films they are cast in; show 1 is the only one
            // here.
            screen = phone.Run("tab 1");
            Assert.Contains("-- tab activity: PersonRelatedMovies", screen);
            Assert.Contains("row 0: C# Programming Basics", screen);
            Assert.DoesNotContain("crash:", screen);
        }

        [Fact]
        public void AFilmWithoutCastSaysSo()
        {
            using var phone = new FreshDevice();
            phone.Start(label: "Bollywood Cinema");
            phone.Run("item Toprated 0");
            // With no ShowCast rows for the film, the cast tab shows a notice instead of rows.
            Assert.Contains("TextView #textview \"No cast available\"", phone.Run("tab 4"));
        }

        [Fact]
        public void ACharactersGalleryOpensItsFullImage()
        {
            // Only the two thumbnails and the second full image are given bodies, and the test
            // opens the second image, the one whose full-size body exists.
            using var web = new Site(("img.test/t1.jpg", "thumb"), ("img.test/t2.jpg", "thumb"), ("img.test/f2.jpg", "full"));
            using var phone = new FreshDevice();
            phone.Start(label: "Kidz TV");
            using (var db = phone.Db())
                db.InsertAll(new object[] {
                    new CastRoles { RoleID = 1, Name = "Hero" }, new CastProfile { PersonID = 10, Name = "Little Bheem" },
                    new ShowCast { ShowID = 1, PersonID = 10, RoleID = 1 },
                    new PersonGallery { PersonID = 10, ImageNo = 1, FlickrThumbNailImage = "http://img.test/t1.jpg", FlickrGalleryImage = "http://img.test/f1.jpg" },
                    new PersonGallery { PersonID = 10, ImageNo = 2, FlickrThumbNailImage = "http://img.test/t2.jpg", FlickrGalleryImage = "http://img.test/f2.jpg" } });

            // Under this label the show detail is launched directly and the cast is on tab 1;
            // tapping a person opens their gallery instead of a biography.
            phone.Run("launch ShowDetail ShowId=1 Title=Bheem");
            Assert.Contains("row 0: Little Bheem | Hero", phone.Run("tab 1"));
            var screen = phone.Run("item recent 0");
            Assert.StartsWith("== PersonGallery", screen);
            Assert.Contains("TextView #Title \"Little Bheem\"", screen);
            // Gallery rows carry no caption, so a row prints as its index followed by an empty
            // line, and the thumbnails show as bitmaps.
            Assert.Contains("row 1: \n", screen);
            Assert.Contains("ImageView #imageview image=bitmap", screen);

            Assert.StartsWith("== PersonGalleryFullImage", phone.Run("item gridview 1"));
            // The full image is fetched in the background and shown when it arrives.
            screen = phone.Run("wait 1");
            // The full-image screen keeps the tapped index, 1, as its selection.
            Assert.Contains("selected: 1", screen);
            Assert.Contains("ImageView #imageview image=bitmap", screen);
            Assert.DoesNotContain("crash:", screen);
        }

        [Fact]
        public void AYogaShowsAsanasOpenTheirDescriptionGalleryAndRelatedShows()
        {
            using var phone = new FreshDevice();
            phone.Start(label: "Yoga_Health");
            using (var db = phone.Db())
                db.InsertAll(new object[] {
                    new CastRoles { RoleID = 1, Name = "Standing" }, new CastProfile { PersonID = 20, Name = "Tadasana", Description = "Mountain pose." },
                    new ShowCast { ShowID = 1, PersonID = 20, RoleID = 1 } });

            // Under the yoga label the first course opens a yoga detail screen, where asanas take
            // the place of cast on tab 1.
            var screen = phone.Run("item Toprated 0");
            Assert.StartsWith("== YogaDetails", screen);
            Assert.Contains("tabs: *[0 Video] [1 Asanas]", screen);
            Assert.Contains("row 0: Tadasana | Standing", phone.Run("tab 1"));
            screen = phone.Run("item recent 0");
            Assert.StartsWith("== AsanasDetail", screen);
            Assert.Contains("tabs: *[0 Biography] [1 Gallery] [2 Related]", screen);
            Assert.Contains("row 0: Mountain pose.", screen);
            // No PersonGallery rows exist for this asana, so the gallery tab shows its notice; the
            // related tab lists show 1 through the ShowCast link.
            Assert.Contains("TextView #textview \"No Gallery available\"", phone.Run("tab 1"));
            Assert.Contains("row 0: C# Programming Basics", phone.Run("tab 2"));
        }

        [Fact]
        public void AddCastLinksAKnownPersonToTheFilmInTheChosenRole()
        {
            using var phone = new FreshDevice();
            phone.Start(label: "Bollywood Cinema");
            using (var db = phone.Db())
                db.InsertAll(new object[] {
                    new CastRoles { RoleID = 1, Name = "Actor" }, new CastRoles { RoleID = 2, Name = "Director" },
                    new CastProfile { PersonID = 11, Name = "Priya Rao", Description = "A director." } });
            // Opening the first course beforehand makes it the film the new cast link is added to,
            // and saving returns to its detail screen.
            phone.Run("item Toprated 0");

            phone.Run("launch AddCast");
            // Typing a known name fills the description field from that person's CastProfile row.
            Assert.Contains("EditText #editText2 [A director.]", phone.Run("type autoCompleteTextView1 Priya Rao"));
            // Item 2 of the role chooser becomes the role with RoleID 2, and the cast tab then
            // shows that role's name.
            phone.Run("item ChooseRole 2");
            Assert.StartsWith("== MovieDetail", phone.Run("tap button1"));
            Assert.Contains("row 0: Priya Rao | Director", phone.Run("tab 4"));
        }

        [Fact]
        public void ACelebrityOpensTheirFacebookTwitterAndBlogPosts()
        {
            // The Twitter tab needs both the token body and the timeline body. The Facebook feed
            // is matched by its path, and the blog feed is found at the stored blog address with a
            // feed path added.
            using var web = new Site(
                ("www.facebook.com/feeds/page.php", "<rss><channel><item><title>Shooting starts today</title><pubDate>Mon, 01 Feb 2016 10:00:00 GMT</pubDate></item></channel></rss>"),
                ("amit.blogspot.com/feeds/posts/default", "<rss><channel><item><title>My first blog post</title><pubDate>Tue, 02 Feb 2016 10:00:00 GMT</pubDate></item></channel></rss>"),
                ("twitter/oauth2/token", "{\"token_type\":\"bearer\",\"access_token\":\"t1\"}"),
                ("twitter/1.1/statuses/user_timeline.json", "[{\"text\":\"Thanks for the wishes\"}]"));
            using var phone = new FreshDevice();
            phone.Start(label: "Social Celebrities");
            using (var db = phone.Db())
                db.InsertAll(new object[] {
                    new CastProfile { PersonID = 10, Name = "Amit Kumar" }, new CastProfile { PersonID = 11, Name = "Priya Rao" },
                    new Phone_SocialFeed { PersonId = 10, FeedType = "FaceBook", FeedLink = "https://www.facebook.com/feeds/page.php?id=42&format=rss20" },
                    new Phone_SocialFeed { PersonId = 10, FeedType = "Twitter", FeedLink = "amitk" },
                    new Phone_SocialFeed { PersonId = 10, FeedType = "Blog", FeedLink = "amit.blogspot.com" } });

            // The celebrity list shows both CastProfile rows, including the one that has no feeds.
            var screen = phone.Run("launch ShowCelebrity");
            Assert.Contains("row 0: Amit Kumar", screen);
            Assert.Contains("row 1: Priya Rao", screen);
            screen = phone.Run("item recent 0");
            Assert.StartsWith("== CelebrityDetail", screen);
            Assert.Contains("TextView #Title \"Amit Kumar\"", screen);
            // The first tab shows the Facebook item titles, the second tab the tweet texts and the
            // third tab the blog post titles, one row per item.
            Assert.Contains("row 0: Shooting starts today", screen);
            Assert.Contains("row 0: Thanks for the wishes", phone.Run("tab 1"));
            screen = phone.Run("tab 2");
            Assert.Contains("row 0: My first blog post", screen);
            Assert.DoesNotContain("crash:", screen);
        }

        [Fact]
        public void NoCelebritiesSaysSo()
        {
            using var phone = new FreshDevice();
            phone.Start(label: "Social Celebrities");
            // With no CastProfile rows, the celebrity screen shows a notice instead of a list.
            Assert.Contains("TextView #textview \"No Celebrity available\"", phone.Run("launch ShowCelebrity"));
        }

        [Fact]
        public void AddCelebritySavesTheProfileAndItsFeeds()
        {
            using var phone = new FreshDevice();
            phone.Start(label: "Social Celebrities");

            // The add form opens with its empty name field already flagged.
            Assert.Contains("EditText #editText1 [] error \"Name cannot be empty\"", phone.Run("launch AddCelebrity"));
            phone.Run("type editText1 Ravi Teja");
            // The second field takes a Facebook page id, the third a Twitter handle and the fourth
            // a blog address; saving turns them into three feed rows.
            phone.Run("type editText2 4242");
            phone.Run("type editText3 @raviteja");
            phone.Run("type editText4 ravi.blogspot.com");
            phone.Run("tap button1");

            Assert.Contains("row 0: Ravi Teja", phone.Run("launch ShowCelebrity"));
            using var db = phone.Db();
            // The new person's id is read back from CastProfile and the feeds are sorted by type.
            // The 4242 typed earlier becomes the id in the Facebook feed link, the @ is dropped
            // from the handle, and the blog address is kept as typed.
            int id = db.ExecuteScalar<int>("select PersonID from CastProfile where Name = 'Ravi Teja'");
            // The three rows are inserted without waiting on each other, so their order is not fixed.
            Assert.Equal(new[] { "Blog ravi.blogspot.com", "FaceBook https://www.facebook.com/feeds/page.php?id=4242&format=rss20", "Twitter raviteja" },
                db.Table<Phone_SocialFeed>().Where(f => f.PersonId == id).OrderBy(f => f.FeedType).ToList().ConvertAll(f => f.FeedType + " " + f.FeedLink));
        }
    }
}
