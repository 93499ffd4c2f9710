/*
 * Gallery entity row whose Image holds a site-relative path such as /img2/<name>, written by
 * HomeController.save_img.
 */
namespace project_ead.Models
{
    public class ImageGallery
    {
        public int Id
        {
            get;
            set;
        }

        
        public string Image
        {
            get;
            set;
         }

        
        public string Description
        {
            get;
            set;
        }
    }
}
