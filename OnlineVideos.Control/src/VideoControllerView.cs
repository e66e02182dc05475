/*
 * Draws a playback bar over a VideoView and ties it to one time segment of the video. Callers
 * create it, call SetMediaPlayer, then SetAnchorView. SetAnchorView inflates the bar, wires its
 * buttons and seek bar, and sets the bar's range to the segment. ChangeProgress then refreshes the
 * bar each second and pauses at the segment end. Show attaches the bar to the anchor and schedules
 * a hide, and Hide detaches it. Seek bar values are offsets from startTime, so 0 is the segment
 * start.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace OnlineVideos.Control
{
    /// <summary>
    /// Acts as its own seek bar listener, so user drags arrive in OnProgressChanged and the
    /// tracking methods.
    /// </summary>
    public class VideoControllerView : Activity, SeekBar.IOnSeekBarChangeListener
    {
        VideoView mPlayer;
        Activity mContext;
        ViewGroup mAnchor;
        View mRoot;
        ProgressBar mProgress;
        TextView mEndTime;
        TextView mCurrentTime;
        bool mShowing;
        bool mDragging;
        bool mUseFastForward;
        bool mFromXml;
        ImageView mPauseButton;
        ImageView mFfwdButton;
        ImageView mRewButton;
        ImageView mNextButton;
        ImageView mPrevButton;
        ImageButton mFullscreenButton;
        /// <summary>
        /// Default visible time in ms that the button handlers pass to Show.
        /// </summary>
        int sDefaultTimeout = 3000;
        readonly int FADE_OUT = 1;
        readonly int SHOW_PROGRESS = 2;
        int mPlayerLeftPadding;
        Handler mHandler = new Handler();
        Handler mHideHandler = new Handler();
        SeekBar mseekbar;
        /// <summary>
        /// Segment bounds in ms within the full video. diffTime is their span and becomes the seek
        /// bar maximum.
        /// </summary>
        int startTime , endTime, diffTime;
        public VideoControllerView(Activity context, System.Attribute attrs) 
        {
            mRoot = null;
            mContext = context;
            mUseFastForward = true;
            mFromXml = true;
        }

     

       

       

        public VideoControllerView(Activity context, bool useFastForward) 
        {
            mContext = context;
            mUseFastForward = useFastForward;
            
        }
        /// <summary>
        /// Divisor for the bar's top padding. With 4 and a player 720 pixels high, hei is 180 and
        /// the top padding is 540.
        /// </summary>
        private int mVideoHeight = 4 ;
        /// <summary>
        /// Segment constructor. It also writes layoutParams into the shared Constants.IsFullScreen.
        /// </summary>
        public VideoControllerView(Activity context , int mStartTime , int mEndTime , bool layoutParams , int playerLeftPadding , int VideoHeight)
        {
            mContext = context;
            startTime = mStartTime;
            endTime = mEndTime;
            Common.Library.Constants.IsFullScreen = layoutParams;
            mPlayerLeftPadding = playerLeftPadding;
            mVideoHeight = VideoHeight;

        }
      
        void onFinishInflate() 
        {
            if (mRoot != null)
            {
                InitControllerView(mRoot);
            }
        }

  
        public void SetMediaPlayer(VideoView player) 
        {
            mPlayer = player;
            
        }
      

        public void SetAnchorView(ViewGroup view) 
        {
            mAnchor = view;
            var frameParams = new FrameLayout.LayoutParams((int)mPlayer.Width , (int)ViewGroup.LayoutParams.WrapContent);
            View v = MakeControllerView();
            // This places the bar in the player's bottom band. It reaches the screen only when
            // Show adds mRoot to the anchor.
            int hei = mPlayer.Height / mVideoHeight;
            v.SetPadding(mPlayerLeftPadding, mPlayer.Height - hei, 0, 0);
        }

        View MakeControllerView() 
        {
            // Inflated without a parent, so Show can attach it later.
            mRoot = mContext.LayoutInflater.Inflate(Resource.Layout.media_controller, null);
            InitControllerView(mRoot);
            return mRoot;
        }

        void InitControllerView(View v) 
        {
            mPauseButton = (ImageView)v.FindViewById(Resource.Id.pause);
            if (mPauseButton != null) 
            {
                mPauseButton.RequestFocus();
                mPauseButton.Click += this.PauseListener;
            }

            mFfwdButton = (ImageView)v.FindViewById(Resource.Id.ffwd);
            if (mFfwdButton != null) 
            {
                mFfwdButton.Click += this.FfwdListener;
                // Only outside XML construction are the forward and rewind icons set and forced
                // visible. mFromXml is set only by the Attribute constructor.
                if (!mFromXml) 
                {
                    mFfwdButton.SetBackgroundResource(Resource.Drawable.Forward);
                    mFfwdButton.Visibility = ViewStates.Visible;
                }
            }

            mRewButton = (ImageView)v.FindViewById(Resource.Id.rew);
            
            if (mRewButton != null) 
            {
                mRewButton.Click += this.RewListener;
                if (!mFromXml)
                {
                    mRewButton.SetBackgroundResource(Resource.Drawable.Rewind);
                    mRewButton.Visibility = ViewStates.Visible;
                }
            }

        
            mProgress = (ProgressBar)v.FindViewById(Resource.Id.mediacontroller_progress);
            if (mProgress != null) 
            {
                if (mProgress is SeekBar) 
                {
                    SeekBar seeker = (SeekBar)mProgress;
                    
                    seeker.SetOnSeekBarChangeListener(this);
                    mseekbar = seeker;

                }
                {
                    // Max is the segment span, so start 30000 and end 90000 give 60000. A zero
                    // span falls back to the player's Duration as the end. mPlayer must already be
                    // set here.
                    diffTime = endTime - startTime;
                    if (diffTime == 0)
                        endTime = mPlayer.Duration;
                    diffTime = endTime - startTime;
                    mProgress.Max = diffTime; 
                }
              
            }
            

            mEndTime = (TextView)v.FindViewById(Resource.Id.time);
        
            mCurrentTime = (TextView)v.FindViewById(Resource.Id.time_current);
            mEndTime.SetTextColor(Android.Graphics.Color.White);
            mCurrentTime.SetTextColor(Android.Graphics.Color.White);
          

          

            // Touching the video shows the bar and restarts the 10 s hide.
            mPlayer.Touch += (s, e) => 
            {
                Show(sDefaultTimeout);
                HandlerHideControl();
            };
            
            UpdatePausePlay();
        }
        /// <summary>
        /// Each call cancels any pending hide and posts a new 10 s hide.
        /// </summary>
        void HandlerHideControl() 
        {
            mHideHandler.RemoveCallbacksAndMessages(null);
            mHideHandler.PostDelayed(HideMediaControl, 10000);
        }

        public void HideMediaControl()
        {
            Hide();
        }
        public void Show() 
        {
            Show(sDefaultTimeout);
        }

        void FullscreenListener(object sender, EventArgs e) 
        {
            Show(sDefaultTimeout);
        }

        void PauseListener(object sender, EventArgs e) 
        {
            DoPauseResume();
            Show(sDefaultTimeout);
        }
      
        void SeekListener(object sender, SeekBar.ProgressChangedEventArgs e) 
        {
            if (mPlayer == null) 
            {
                return;
            }
            long duration = mPlayer.Duration;
            long newposition = (duration * mProgress.Progress) / 1000L;
            mPlayer.SeekTo((int)newposition);
            if (mCurrentTime != null)
                mCurrentTime.Text = StringForTime((int)newposition);
            ((Android.Widget.SeekBar.IOnSeekBarChangeListener)this).  OnProgressChanged(sender as SeekBar, e.Progress,e.FromUser);
        }

        void FfwdListener(object sender, EventArgs e) 
        {
            if (mPlayer == null) 
            {
                return;
            }
            // Jumps 10 s forward and refreshes the bar at once instead of waiting for the next
            // timer tick.
            int pos = mPlayer.CurrentPosition;
            pos += 10000; // milliseconds
            mPlayer.SeekTo(pos);
            SetProgress();
            Show(sDefaultTimeout);
        }

        void RewListener(object sender, EventArgs e) 
        {
            if (mPlayer == null) 
            {
                return;
            }
            int pos = mPlayer.CurrentPosition;
            // Steps back 5 s, half the forward jump.
            pos -= 5000; // milliseconds
            mPlayer.SeekTo(pos);
            SetProgress();
            Show(sDefaultTimeout);
        }
        void Show(int timeout)
        {
            // The bar is added only when hidden and anchored. It is removed from the anchor first,
            // with failures ignored, so it is not added to the anchor twice.
            if (!mShowing && mAnchor != null)
            {
                SetProgress();
                if (mPauseButton != null)
                {
                    mPauseButton.RequestFocus();

                }
                FrameLayout.LayoutParams frameParams = null;
               
                  
                    frameParams = new FrameLayout.LayoutParams((int)mPlayer.Width , (int)ViewGroup.LayoutParams.WrapContent);
                
             
                try
                {
                    mAnchor.RemoveView(mRoot);
                }
                catch (Exception)
                { }
                int hei = mPlayer.Height / mVideoHeight;
                // With no left padding the bar sits at bottom gravity. Otherwise a top padding of
                // Height minus Height/mVideoHeight places it in the bottom band.
                if (mPlayerLeftPadding == 0)
                {
                    frameParams.Gravity = GravityFlags.Bottom;
                    mAnchor.AddView(mRoot, frameParams);
                }
                else
                { 
                    mRoot.SetPadding(mPlayerLeftPadding, mPlayer.Height - hei, 0, 0);
                    mAnchor.AddView(mRoot, frameParams);
                   
                }
                mShowing = true;
            }

            UpdatePausePlay();

            // A non-zero timeout replaces any pending FADE_OUT message.
            mHandler.SendEmptyMessage(SHOW_PROGRESS);

            Message msg = mHandler.ObtainMessage(FADE_OUT);
            if (timeout != 0)
            {
                mHandler.RemoveMessages(FADE_OUT);
                mHandler.SendMessageDelayed(msg, timeout);
            }
            // Timeouts up to 10 s still get the 10 s hide. Longer ones, such as the 3600000 used
            // while dragging, cancel it so the bar stays up.
            if (timeout <= 10000)
                HandlerHideControl();
            else
                mHideHandler.RemoveCallbacksAndMessages(null);
        }

        bool IsShowing()
        {
            return mShowing;
        }

        void Hide() 
        {
            if (mAnchor == null) 
            {
                return;
            }

            try 
            {
                // The bar may not be attached when Hide runs. The exception is ignored and
                // mShowing is cleared either way.
                mAnchor.RemoveView(mRoot);
                mHandler.RemoveMessages(SHOW_PROGRESS);
            }
               
            catch (Java.Lang.IllegalArgumentException) 
            {
            }
            mShowing = false;
        }

        /// <summary>
        /// Leading zero fields are dropped. 3725000 ms is 3725 s, giving 01:02:05; 65000 gives
        /// 01:05; 5000 gives 05.
        /// </summary>
        String StringForTime(int timeMs) 
        {
            int totalSeconds = timeMs / 1000;

            int seconds = totalSeconds % 60;
            int minutes = (totalSeconds / 60) % 60;
            int hours = totalSeconds / 3600;

            if (hours > 0)
                return String.Format("{0:D2}:{1:D2}:{2:D2}", hours,minutes,seconds).ToString();
            else if (minutes > 0)
                return String.Format("{0:D2}:{1:D2}", minutes, seconds).ToString();
            else
                return String.Format("{0:D2}", seconds).ToString();
        }

        /// <summary>
        /// Returns the absolute position, or 0 while dragging or without a player, so the thumb
        /// does not jump under the user's finger.
        /// </summary>
        int SetProgress() 
        {
            if (mPlayer == null || mDragging)
                return 0;
            // With no end time, the shown total is the whole Duration. Otherwise diffTime keeps
            // the span set in InitControllerView.
            if (endTime == 0)
            {
                diffTime = mPlayer.Duration;
            }
            int position = mPlayer.CurrentPosition;
           
            int duration = mPlayer.Duration;
            if (mProgress != null) 
            {

                if (duration > 0) 
                {
                    // The offset into the segment, so a position of 45000 with startTime 30000
                    // gives 15000, shown as 15.
                    long pos = (mPlayer.CurrentPosition - startTime);
                        mProgress.Progress= (int)pos;
                }
                int percent = mPlayer.BufferPercentage;
                mProgress.SecondaryProgress = percent * 5000 ;
            }
          
            if (mEndTime != null)
            {
                mEndTime.Text = StringForTime(diffTime);
            }
            if (mCurrentTime != null)
                mCurrentTime.Text = StringForTime(position - startTime);
            return position;
        }

        public void ChangeProgress()
        {
            // The timer fires on a pool thread, so each tick does its view and player work through
            // RunOnUiThread.
            var dispatcher = new System.Timers.Timer();
            dispatcher.Interval = 1000;
            dispatcher.Elapsed += (s, e) =>
            {
                mContext.RunOnUiThread(() =>
                {
                    SetProgress();
                    if (endTime != 0)
                    {
                        // When an end time is set, reaching or passing it stops this timer and
                        // pauses the player.
                        if (mPlayer.CurrentPosition == endTime || mPlayer.CurrentPosition > endTime)
                        {

                            dispatcher.Stop();
                            mPlayer.Pause();
                        }
                    }
                }
                 );
            };
            dispatcher.Start();
    
        }

    

        void UpdatePausePlay() 
        {
            if (mRoot == null || mPauseButton == null || mPlayer == null)
                return;

            if (mPlayer.IsPlaying)
                mPauseButton.SetImageResource(Resource.Drawable.pause);
            else
                mPauseButton.SetImageResource(Resource.Drawable.play);
        }


        void DoPauseResume() 
        {
            if (mPlayer == null) 
            {
                return;
            }
            if (mPlayer.IsPlaying)
                mPlayer.Pause();
            else
                mPlayer.Start();
            UpdatePausePlay();
        }

      


        public void OnProgressChanged(SeekBar seekBar, int progress, bool fromuser)
        {
            if (mPlayer == null)
            {
                return;
            }
            if (!fromuser)
            {
                // We're not interested in programmatically generated changes to
                // the progress bar's position.
                return;
            }

            // The inverse of SetProgress: progress 15000 with startTime 30000 seeks to 45000. The
            // label shows that absolute position.
            long newposition = startTime + progress;
            mPlayer.SeekTo((int)newposition);
            if (mCurrentTime != null)
                mCurrentTime.Text = StringForTime((int)newposition);
        }

        public void OnStartTrackingTouch(SeekBar seekBar)
        {
            // The long timeout keeps the bar visible while dragging. mDragging stops SetProgress
            // from moving the thumb.
            Show(3600000);
            mDragging = true;
            mHandler.RemoveMessages(SHOW_PROGRESS);
        }

        public void OnStopTrackingTouch(SeekBar seekBar) 
        {
            // When dragging ends, progress updates resume, the icon refreshes and the default
            // timeout applies again.
            mDragging = false;
            SetProgress();
            UpdatePausePlay();
            Show(sDefaultTimeout);
            mHandler.SendEmptyMessage(SHOW_PROGRESS);
        }

     
    }
}
