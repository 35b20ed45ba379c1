/*
 * Records what the default output device plays, through WASAPI loopback, and the microphone into
 * two temporary WAV files, then mixes them into one 16-bit file when the recording is closed.
 * StartListening must run first: it creates the capture objects and two 15-second ring buffers,
 * which the capture callbacks fill so that StartRecording or ResumeRecording can put the last 15
 * seconds at the start of the files. The startSaving flag, set and cleared by StartRecording,
 * PauseRecording, ResumeRecording and CloseRecording, decides whether the callbacks also write to
 * the temp files. writerLock keeps CloseRecording from closing a file in the middle of a write. An
 * optional 15-second timer scans the speaker ring for low peak amplitude and raises
 * OnSilenceDetected after enough consecutive silent checks.
 */
using DevDiaryControls.Common;
using NAudio.CoreAudioApi;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace DevDiaryControls
{
    public class ConvRecorder
    {
        /// <summary>
        /// These default names are replaced by GUID-named paths in the temp folder on every
        /// StartRecording call.
        /// </summary>
        string outputFilePath_spk = "temp_audio_spkout.wav";
        string outputFilePath_mic = "temp_audio_micout.wav";
        WaveFileWriter recordedAudioWriter;
        WaveFileWriter waveFileMic;
        WasapiLoopbackCapture captureInstance;
        WaveIn waveSourceMic;
        WaveOutEvent silenceSource;
        /// <summary>
        /// Ring buffers holding 15 seconds of audio each, sized in Init from the loopback format's
        /// AverageBytesPerSecond.
        /// </summary>
        byte[] spkOutBuf;
        byte[] micOutBuf;
        /// <summary>
        /// Index of the next byte to write in each ring; once a ring has wrapped, the bytes from
        /// here to the end are older than the bytes before it.
        /// </summary>
        int spkOutWritePtr;
        int micOutWritePtr;
        /// <summary>
        /// True sends captured blocks to the temp files; false keeps them in the rings only.
        /// </summary>
        private bool startSaving = false;
        /// <summary>
        /// Set by StartRecording and cleared by CloseRecording; CloseRecording only closes and
        /// mixes while it is set.
        /// </summary>
        private bool startRecording;
        /// <summary>
        /// Cleared when the loopback capture stops or a capture callback throws.
        /// </summary>
        public static bool audioInitSuccess;
        public string fileTosave;
        /// <summary>
        /// Wall-clock time from StartRecordingForSR to CloseRecording, pauses included.
        /// </summary>
        public int totalDurationInMills;
        private DateTime startTime;
        private DateTime endTime;
        /// <summary>
        /// recStartMills marks the start of the current active stretch; durationMills adds up the
        /// active time and is updated at each pause.
        /// </summary>
        private long recStartMills;
        private long durationMills;
        private bool silenceDetectionEnabled;
        /// <summary>
        /// Default 300,000 ms; with a check every 15 seconds that takes 20 consecutive silent
        /// checks.
        /// </summary>
        private int silenceDurationMs = 300000;
        /// <summary>
        /// Compared with a peak amplitude that is scaled to 16-bit units for float audio and left
        /// in raw sample units for PCM.
        /// </summary>
        private int silenceThreshold = 500;
        /// <summary>
        /// Millisecond time of the last loud block, as used by CheckSpeakerSilence.
        /// </summary>
        private long lastNonSilentTime;
        private System.Timers.Timer silenceDetectionTimer;
        // Event to notify subscribers about silence detection
        public event Action OnSilenceDetected;

        /// <summary>
        /// Each count stands for one 15-second timer tick that found the speaker ring silent.
        /// </summary>
        private int silenceCounter = 0; // Tracks consecutive silent periods

        private int bitsPerSample;
        private int bytesPerSample;
        // Taken by the capture callbacks around their file writes and by CloseRecording around
        // closing the files, so a callback can't write a file that was just closed.
        private readonly object writerLock = new object();

        /// <summary>
        /// Creates the loopback capture on the default render device and allocates both rings. It
        /// does not start capturing; StartListening calls it first.
        /// </summary>
        public bool Init()
        {
            try
            {
                // Speaker audio

                captureInstance = new WasapiLoopbackCapture(); // Set at default - current output device

                // 15 seconds of loopback audio; the mic ring is given the same size because the
                // mic is later set to the same format.
                spkOutBuf = new byte[captureInstance.WaveFormat.AverageBytesPerSecond * 15];
                micOutBuf = new byte[captureInstance.WaveFormat.AverageBytesPerSecond * 15];

                captureInstance.DataAvailable += CaptureInstance_DataAvailable;
                // Runs when the loopback capture stops, from StopListening or from the catch in
                // CaptureInstance_DataAvailable, and disposes the speaker temp-file writer.
                captureInstance.RecordingStopped += (s, a) =>
                {
                    if (recordedAudioWriter != null)
                    {
                        recordedAudioWriter.Dispose();
                        recordedAudioWriter = null;
                    }

                    audioInitSuccess = false;
                };
                //End Speaker audio

                return true;
            }
            catch (Exception ex)
            {
                LogWrite.WriteLog("Exception in Audio Init" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds a 0.25 s 1000 Hz tone, 0.1 s of silence and a 0.25 s 1500 Hz tone, and blocks the
        /// caller while they play. Because the state is polled every 500 ms, the call can return up
        /// to half a second after the 0.6 s sequence ends.
        /// </summary>
        private void PlayBeep()
        {
            var lowTone = new SignalGenerator() { Frequency = 1000, Gain = 0.8 }.Take(TimeSpan.FromSeconds(0.25));
            var pause = new SilenceProvider(lowTone.WaveFormat).ToSampleProvider().Take(TimeSpan.FromSeconds(0.1));
            var highTone = new SignalGenerator() { Frequency = 1500, Gain = 0.8 }.Take(TimeSpan.FromSeconds(0.25));

            var toneSequence = lowTone.FollowedBy(pause).FollowedBy(highTone);

            using (var wo = new WaveOutEvent())
            {
                wo.Init(toneSequence);
                wo.Play();

                while (wo.PlaybackState == NAudio.Wave.PlaybackState.Playing)
                {
                    Thread.Sleep(500);
                }
            }
        }
        public bool StartListening()
        {
            try
            {
                if (!Init())
                {
                    return false;
                }
                // WASAPI loopback delivers no data while nothing is being rendered, so playing
                // endless silence on the output keeps DataAvailable firing and the speaker ring
                // filling.
                ISampleProvider siProv = new SilenceProvider(captureInstance.WaveFormat).ToSampleProvider();
                silenceSource = new WaveOutEvent();
                silenceSource.Init(siProv);
                silenceSource.Play();
                captureInstance.StartRecording();// audio format for mic is 16 bits (as displayed in vista). whereas for speaker it is 32 bits (as displayed in vista). One reason could be that the device requires 16 bits (using get-audiodevices) and loop back it tunes to that

                // The mic is forced to the loopback format so that the two temp files match when
                // MixingSampleProvider combines them, which needs identical formats.
                waveSourceMic = new WaveIn();
                waveSourceMic.WaveFormat = captureInstance.WaveFormat; // before this error get reusing recorded audio file

                // Store format information
                bitsPerSample = captureInstance.WaveFormat.BitsPerSample;
                bytesPerSample = bitsPerSample / 8;

                waveSourceMic.DataAvailable += new EventHandler<WaveInEventArgs>(sourceStream_DataAvailable);
                waveSourceMic.RecordingStopped += new EventHandler<StoppedEventArgs>(waveSource_RecordingStopped);

                waveSourceMic.StartRecording();

                return true;
            }
            catch (Exception ex)
            {
                // Failures here return false without logging.
                return false;
            }
        }
        /// <summary>
        /// Requires a successful StartListening, since every capture object is used without a null
        /// check. Stopping the loopback capture raises RecordingStopped, which disposes the speaker
        /// writer.
        /// </summary>
        public void StopListening()
        {
            StopSilenceDetectionTimer(); // Stop the timer
            waveSourceMic.StopRecording();
            waveSourceMic.Dispose();

            silenceSource.Stop();  // Stop playback
            silenceSource.Dispose();
            captureInstance.StopRecording();
            captureInstance.Dispose();
            GC.Collect();
        }

        /// <summary>
        /// Does nothing unless EnableSilenceDetection has run. Each call creates a new timer and
        /// stores it in the field.
        /// </summary>
        public void StartSilenceDetectionTimer()
        {
            if (silenceDetectionEnabled)
            {
                silenceDetectionTimer = new System.Timers.Timer(15000); // 15 sec
                silenceDetectionTimer.Elapsed += (sender, e) => AnalyzeBufferForSilence();
                silenceDetectionTimer.AutoReset = true;
                silenceDetectionTimer.Start();
            }
        }

        /// <summary>
        /// Loopback callback. The speaker ring is written in both branches, so it always holds the
        /// latest audio, including while saving.
        /// </summary>
        private void CaptureInstance_DataAvailable(object sender, WaveInEventArgs a)
        {
            try
            {

                if (!startSaving)
                {
                    if (spkOutBuf.Length - spkOutWritePtr >= a.BytesRecorded)
                    {
                        Array.Copy(a.Buffer, 0, spkOutBuf, spkOutWritePtr, a.BytesRecorded);
                        spkOutWritePtr += a.BytesRecorded;
                    }
                    else
                    {
                        // Wrap case: for a 100-byte ring with the pointer at 90 and a 30-byte
                        // block, 10 bytes go to 90–99, the last 20 go to 0–19, and the pointer
                        // becomes 20. A block larger than the whole ring is not handled.
                        int writeSize = spkOutBuf.Length - spkOutWritePtr;
                        Array.Copy(a.Buffer, 0, spkOutBuf, spkOutWritePtr, writeSize);
                        writeSize = a.BytesRecorded - writeSize;
                        Array.Copy(a.Buffer, a.BytesRecorded - writeSize, spkOutBuf, 0, writeSize);
                        spkOutWritePtr = writeSize;
                    }
                }
                else
                {
                    if (spkOutBuf.Length - spkOutWritePtr >= a.BytesRecorded)
                    {
                        Array.Copy(a.Buffer, 0, spkOutBuf, spkOutWritePtr, a.BytesRecorded);
                        spkOutWritePtr += a.BytesRecorded;
                    }
                    else
                    {
                        int writeSize = spkOutBuf.Length - spkOutWritePtr;
                        Array.Copy(a.Buffer, 0, spkOutBuf, spkOutWritePtr, writeSize);
                        writeSize = a.BytesRecorded - writeSize;
                        Array.Copy(a.Buffer, a.BytesRecorded - writeSize, spkOutBuf, 0, writeSize);
                        spkOutWritePtr = writeSize;
                    }
                    // startSaving is checked again inside the lock, so a block that arrives while
                    // CloseRecording holds the lock is not written to a closed writer.
                    lock (writerLock)
                        if (startSaving)
                            recordedAudioWriter?.Write(a.Buffer, 0, a.BytesRecorded);

                }
            }
            catch (Exception ex)
            {
                // Stopping the capture raises RecordingStopped, which disposes the speaker writer.
                audioInitSuccess = false;
                captureInstance.StopRecording();
                LogWrite.WriteLog("Exception in CaptureInstance_DataAvailable " + ex.Message);
            }

        }

        public void StopSilenceDetectionTimer()
        {
            if (silenceDetectionTimer != null)
            {
                silenceDetectionTimer.Dispose();
                silenceDetectionTimer = null;
            }
        }

        /// <summary>
        /// Runs on the timer's thread every 15 seconds. An empty ring returns early and leaves the
        /// counter unchanged.
        /// </summary>
        private void AnalyzeBufferForSilence()
        {
            try
            {
                if (spkOutBuf == null || spkOutWritePtr == 0)
                {
                    return;
                }

                // Only bytes 0 to spkOutWritePtr are scanned, which is the audio written since the
                // ring last wrapped or was reset.
                bool isSilent = IsBufferSilent(spkOutBuf, spkOutWritePtr);

                if (isSilent)
                {
                    silenceCounter++;
                    Console.WriteLine($"Silence detected: {silenceCounter} consecutive periods");

                    // With silenceDurationMs at 60,000 the event fires on the 4th consecutive
                    // silent check (4 × 15,000 = 60,000). With 0 it fires on the first silent
                    // check.
                    if (silenceCounter * 15 * 1000 >= silenceDurationMs)
                    {
                        Console.WriteLine("Silence timeout reached!");
                        OnSilenceDetected?.Invoke(); // Notify subscribers
                        silenceCounter = 0; // Reset counter
                    }
                }
                else
                {
                    silenceCounter = 0; // Reset counter if buffer is not silent
                    Console.WriteLine("Non-silent audio detected. Counter reset.");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error in AnalyzeBufferForSilence: {ex.Message}");
            }
        }
        private void waveSource_RecordingStopped(object sender, StoppedEventArgs e)
        {
        }

        /// <summary>
        /// Mic callback. It returns until the first StartRecording creates waveFileMic, so the mic
        /// ring stays empty before then. While saving, the mic ring is not updated.
        /// </summary>
        private void sourceStream_DataAvailable(object sender, WaveInEventArgs e)
        {
            if (waveFileMic == null)
            {
                return;
            }

            try
            {
                if (!startSaving)
                {
                    if (micOutBuf.Length - micOutWritePtr >= e.BytesRecorded)
                    {
                        Array.Copy(e.Buffer, 0, micOutBuf, micOutWritePtr, e.BytesRecorded);
                        micOutWritePtr += e.BytesRecorded;
                    }
                    else
                    {
                        int writeSize = micOutBuf.Length - micOutWritePtr;
                        Array.Copy(e.Buffer, 0, micOutBuf, micOutWritePtr, writeSize);
                        writeSize = e.BytesRecorded - writeSize;
                        Array.Copy(e.Buffer, e.BytesRecorded - writeSize, micOutBuf, 0, writeSize);
                        micOutWritePtr = writeSize;
                    }
                }
                else
                {
                    lock (writerLock)
                    {
                        if (startSaving)
                        {
                            waveFileMic.Write(e.Buffer, 0, e.BytesRecorded);
                            // Flushed after every block so the file on disk keeps up with the
                            // capture.
                            waveFileMic.Flush();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                audioInitSuccess = false;
                waveSourceMic.StopRecording();
                LogWrite.WriteLog("Exception in mic rec" + ex.Message);
            }
        }

        /// <summary>
        /// Relative names are placed under LocalApplicationData\DigitalBrainEx, and an existing
        /// file there is deleted. Rooted paths are used as given. startTime is set here for the
        /// total-duration figure in CloseRecording.
        /// </summary>
        public bool StartRecordingForSR(string fileName)
        {
           // if file name is not set the error popus - if saving into current folder gives error so change it to App folder
            // Check if fileName is a full path
            if (!Path.IsPathRooted(fileName))
            {
                string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string projectDir = "DigitalBrainEx";
                fileName = Path.Combine(appDataPath, projectDir, fileName);
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
            fileTosave = fileName;
            startTime = System.DateTime.Now;
            return StartRecording(fileName, 0);
        }
        /// <summary>
        /// Requires StartListening to have created both capture objects. Opens fresh temp files in
        /// the capture formats and turns saving on.
        /// </summary>
        public bool StartRecording(string fileName, int includeElapsedSecs = 0)
        {
            try
            {
                // Start speak rec
                outputFilePath_spk = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString() + ".wav");
                outputFilePath_mic = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString() + ".wav");
                recordedAudioWriter = new WaveFileWriter(outputFilePath_spk, captureInstance.WaveFormat);
                // Only exactly 15 adds the look-back. The ring is written oldest first: from the
                // pointer to the end, then from 0 to the pointer. With the pointer at 40 in a
                // 100-byte ring, that is bytes 40–99 and then 0–39. The whole ring is written even
                // if it has not filled.
                if (includeElapsedSecs == 15)
                {
                    recordedAudioWriter.Write(spkOutBuf, spkOutWritePtr, (spkOutBuf.Length - spkOutWritePtr));
                    recordedAudioWriter.Write(spkOutBuf, 0, (spkOutWritePtr));
                }
                // End speak rec

                // mic start
                waveFileMic = new WaveFileWriter(outputFilePath_mic, waveSourceMic.WaveFormat);
                if (includeElapsedSecs == 15)
                {
                    waveFileMic.Write(micOutBuf, micOutWritePtr, (micOutBuf.Length - micOutWritePtr));
                    waveFileMic.Write(micOutBuf, 0, (micOutWritePtr));
                }
                // mic end

                startSaving = true;
                fileTosave = fileName;
                startRecording = true;
                recStartMills = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                // The look-back seconds count as recorded time from the start.
                durationMills = 0 + includeElapsedSecs * 1000;
                lastNonSilentTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                return true;
            }
            catch (Exception ex)
            {
                LogWrite.WriteLog("Exception in start recording" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Resets both ring pointers so the rings refill from index 0; the old contents are not
        /// cleared. Adds the elapsed active time: starting at 10,000 ms and pausing at 25,000 ms
        /// adds 15,000 to durationMills.
        /// </summary>
        public void PauseRecording()
        {
            startSaving = false;
            spkOutWritePtr = 0;
            micOutWritePtr = 0;
            long recEndMills = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            durationMills += recEndMills - recStartMills;
            StopSilenceDetectionTimer();// Stop silence detection when paused
        }

        /// <summary>
        /// Requires the writers opened by StartRecording to still be open. Returns the active
        /// duration before the look-back is added, or -1 on failure.
        /// </summary>
        public long ResumeRecording(int includeElapsedSecs = 0)
        {
            try
            {
                // The look-back is written first, while the capture handlers still write only to
                // the rings, so the older bytes come before the live audio in the files.
                // write spkout content to stream
                if (includeElapsedSecs == 15)
                {
                    recordedAudioWriter.Write(spkOutBuf, spkOutWritePtr, (spkOutBuf.Length - spkOutWritePtr));
                    recordedAudioWriter.Write(spkOutBuf, 0, (spkOutWritePtr));
                }
                // write mic content to stream
                if (includeElapsedSecs == 15)
                {
                    waveFileMic.Write(micOutBuf, micOutWritePtr, (micOutBuf.Length - micOutWritePtr));
                    waveFileMic.Write(micOutBuf, 0, (micOutWritePtr));
                }
                startSaving = true;
                // PlayBeep blocks, so recStartMills is taken only after the beep and the beep time
                // is not added at the next pause.
                PlayBeep();
                StartSilenceDetectionTimer();// Start silence detection when resumed

                recStartMills = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                long prevDur = durationMills;
                durationMills += includeElapsedSecs * 1000;
                lastNonSilentTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                return prevDur;
            }
            catch (Exception ex)
            {
                LogWrite.WriteLog("Exception while resuming audio" + ex.Message);
                return -1;
            }
        }
        /// <summary>
        /// Closes the recording and mixes it into fileTosave; false when that failed.
        /// </summary>
        public bool CloseRecording()
        {
            try
            {
                StopSilenceDetectionTimer();// Ensure silence detection stops when recording closes

                if (startRecording)
                {
                    // Clearing startSaving and closing both writers under the lock means no
                    // callback can be halfway through a write when the files close.
                    lock (writerLock)
                    {
                        startSaving = false;
                        recordedAudioWriter.Close();
                        waveFileMic.Close();
                    }
                    endTime = System.DateTime.Now;

                    // Uses startTime from StartRecordingForSR, so the figure includes pauses.
                    totalDurationInMills = (int)((endTime.Ticks - startTime.Ticks) / TimeSpan.TicksPerMillisecond);

                    using (var audioSpkReader = new AudioFileReader(outputFilePath_spk))
                    using (var audioMicReader = new AudioFileReader(outputFilePath_mic))
                    {
                        // AudioFileReader turns each temp file into float samples, and the mixer
                        // sums them sample by sample. CreateWaveFile16 then reads the mix to its
                        // end and writes 16-bit PCM.
                        var mixedStream = new MixingSampleProvider(new[] { audioSpkReader, audioMicReader });
                        WaveFileWriter.CreateWaveFile16(fileTosave, mixedStream); //this converts into 16 bit PCM
                    }
                    // The two unmixed temp files are no longer needed.
                    File.Delete(outputFilePath_spk);
                    File.Delete(outputFilePath_mic);

                    // New zeroed rings, so the next recording's look-back holds nothing from this
                    // session.
                    spkOutBuf = new byte[captureInstance.WaveFormat.AverageBytesPerSecond * 15];
                    micOutBuf = new byte[captureInstance.WaveFormat.AverageBytesPerSecond * 15];


                    startSaving = false;
                    spkOutWritePtr = 0;
                    micOutWritePtr = 0;
                    startRecording = false;
                }
                // Also returns true when no recording was open.
                return true;
            }
            catch (Exception ex)
            {
                LogWrite.WriteLog("Exception Close Recording" + ex.Message);
                return false;
            }
        }

      // enables timer
        public void EnableSilenceDetection(int silenceDurationInMs, int silenceThreshold)
        {
            // cap at 300,000 ms
            if (silenceDurationInMs > 300000)
            {
                silenceDurationInMs = 300000;
            }
            // don't set below 0 sec
            if (silenceDurationInMs < 0)
            {
                silenceDurationInMs = 0;
            }
            this.silenceDurationMs = silenceDurationInMs;
            this.silenceThreshold = silenceThreshold;
            silenceDetectionEnabled = true;
         // start calling timer to check after every 15 secs
            StartSilenceDetectionTimer();
        }
        /// <summary>
        /// Time-based check on a single block: any loud block resets lastNonSilentTime, and a
        /// silent block fires the event once silenceDurationMs has passed since then.
        /// </summary>
        private void CheckSpeakerSilence(byte[] buffer, int bytesRecorded)
        {

            bool isSilence = IsBufferSilent(buffer, bytesRecorded);
            long now = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;

            if (!isSilence)
            {
                Console.WriteLine("Not silent rest");
                lastNonSilentTime = now;
                return;
            }
            Console.WriteLine("Silence block detected");

            // With silenceDurationMs at 60,000 and the last loud block 61,000 ms ago, this fires
            // and resets the clock, so the next event needs another 60 seconds of silence.
            if (now - lastNonSilentTime >= silenceDurationMs)
            {
                Console.WriteLine("Silence detected........");
                OnSilenceDetected?.Invoke(); // Triggers the event
                lastNonSilentTime = now;
            }
        }

        // New Silence detection
        private bool IsBufferSilent(byte[] buffer, int bytesRecorded)
        {
            try
            {
                var format = captureInstance.WaveFormat;
                int bitsPerSample = format.BitsPerSample;
                int bytesPerSample = bitsPerSample / 8;

                if (bytesPerSample <= 0)
                {
                    Console.WriteLine("Invalid bytes per sample in WaveFormat.");
                    return false;
                }

                int maxSample = 0;

                if (format.Encoding == WaveFormatEncoding.IeeeFloat) // 32-bit float
                {
                    // Assumes 4-byte floats; a byte count that is not a multiple of 4 makes
                    // ToSingle throw, and the catch returns false.
                    for (int i = 0; i < bytesRecorded; i += 4) // 4 bytes per float
                    {
                        float sampleFloat = BitConverter.ToSingle(buffer, i); // Converted Sample i.e. Range 0 to 1(float) to Range 0 to 32767 (normalized to 16-bit range for silence detection - Noise reduction/suppression
                        // A float sample of 0.01 becomes 327, which is below the default threshold
                        // of 500.
                        int sample = (int)(Math.Abs(sampleFloat) * 32767); // Convert to 16-bit equivalent

                        if (sample > maxSample)
                        {
                            maxSample = sample;
                        }
                    }
                }
                else if (format.Encoding == WaveFormatEncoding.Pcm)
                {
                    for (int i = 0; i < bytesRecorded; i += bytesPerSample)
                    {
                        int sample = 0;
                        switch (bitsPerSample)
                        {
                            case 8:
                                // 8-bit PCM is unsigned with its midpoint at 128.
                                sample = buffer[i] - 128; // 8-bit PCM is unsigned
                                break;
                            case 16:
                                sample = BitConverter.ToInt16(buffer, i);
                                break;
                            case 24:
                                sample = buffer[i] | (buffer[i + 1] << 8) | (buffer[i + 2] << 16);
                                // Sign-extends 24 bits: bytes FF FF FF give 0xFFFFFF, which
                                // becomes -1.
                                if ((sample & 0x800000) > 0) sample -= 0x1000000; // Convert to signed 24-bit
                                break;
                            case 32:
                                sample = BitConverter.ToInt32(buffer, i);
                                break;
                            default:
                                Console.WriteLine($"Unsupported bits per sample: {bitsPerSample}");
                                return false;
                        }

                        // The raw magnitude is kept, so 24- and 32-bit PCM peaks are far larger
                        // than 16-bit ones for the same loudness.
                        int absSample = Math.Abs(sample);

                        if (absSample > maxSample)
                        {
                            maxSample = absSample;
                        }
                    }
                }
                else
                {
                    Console.WriteLine($"Unsupported WaveFormat encoding: {format.Encoding}");
                    return false;
                }

                // A single sample at or above the threshold makes the buffer non-silent. An empty
                // buffer gives a peak of 0 and counts as silent whenever the threshold is
                // positive.
                return maxSample < silenceThreshold;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Exception in IsBufferSilent: {ex.Message}");
                return false;
            }
        }
    }
}
